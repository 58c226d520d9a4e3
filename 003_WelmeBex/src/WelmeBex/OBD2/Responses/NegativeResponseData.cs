namespace WelmeBex.OBD2.Responses;

/// <summary>
/// Use to capture negative responses
/// </summary>
internal class NegativeResponseData
{
    /// <summary>
    /// Records which module refused a request, in which mode, and with which response code.
    /// </summary>
    private EcuId ecu;
    private byte mode;
    private NegativeResponseCode responseCode;

    public NegativeResponseData()
    {
    }

    /// <summary>
    /// A refusal as the ECU sends it: 7F, the refused mode, the response code.
    /// </summary>
    internal NegativeResponseData(EcuId ecu, byte[] response)
    {
        this.ecu = ecu;
        Mode = response[1];
        ResponseCode = (NegativeResponseCode)response[2];
    }

    /// <summary>
    /// Write-only; the module id can be stored here but not read back through this property.
    /// </summary>
    private EcuId Ecu
    {
        set => ecu = value;
    }

    internal byte Mode
    {
        get;
        private set;
    }

    internal NegativeResponseCode ResponseCode
    {
        get;
        private set;
    }
}
