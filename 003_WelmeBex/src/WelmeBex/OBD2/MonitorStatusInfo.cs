namespace WelmeBex.OBD2;

/// <summary>
/// Provides the monitor status for a specific ECU.
/// </summary>
public class MonitorStatusInfo
{
    /// <summary>
    /// The ECU Id and name can be set internally after construction, unlike the MIL state, code
    /// count and monitor status.
    /// </summary>
    private EcuId _ecuId;
    private string _ecuName;
    /// <summary>
    /// The MIL state, the code count and the monitor status are fixed when the instance is built.
    /// </summary>
    private readonly bool _isMilOn;
    private readonly int _numberOfTroubleCodes;
    private readonly MonitorStatus _monitorStatus;

    /// <summary>
    /// Decodes Service 01 PID 01 per SAE J1979: bit 7 of byte A is the MIL, bits 0-6 the number of
    /// stored codes, bytes B to D the monitor status.
    /// </summary>
    internal MonitorStatusInfo(byte[] data)
    {
        _isMilOn = (data[0] & 0x80) != 0;
        _numberOfTroubleCodes = data[0] & 0x7F;
        _monitorStatus = new MonitorStatus01(data);
    }

    /// <summary>
    /// Gets the ECU ID.
    /// </summary>
    public EcuId EcuId
    {
        get => _ecuId;
        internal set => _ecuId = value;
    }

    /// <summary>
    /// Gets the name of the ECU.
    /// </summary>
    public string EcuName
    {
        get => _ecuName;
        internal set => _ecuName = value;
    }

    /// <summary>
    /// Gets if the MIL is on for the ECU.
    /// </summary>
    public bool IsMILOn => _isMilOn;

    /// <summary>
    /// Gets the number of stored trouble codes for the ECU.
    /// </summary>
    public int NumberOfTroubleCodes => _numberOfTroubleCodes;

    /// <summary>
    /// Gets the monitor status information.
    /// </summary>
    public MonitorStatus MonitorStatus => _monitorStatus;
}
