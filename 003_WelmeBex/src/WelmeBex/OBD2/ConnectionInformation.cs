using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Enhanced;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides information about the connection to the vehicle.
/// </summary>
public partial class ConnectionInformation
{
    /// <summary>
    /// This is the only field here with a plain internal setter, and changing it changes the
    /// channel used for generic OBD2 requests.
    /// </summary>
    private Channel _genericOBD2Channel;
    private bool _isScanningForEnhancedPIDs;
    /// <summary>
    /// This flag and the enhanced PID scanning flag can be set internally after construction, so
    /// callers may see their values change.
    /// </summary>
    private bool _isOBDonUDS;
    private readonly CommunicationProtocol? _genericOBD2Protocol;
    private readonly string _adapterName;

    internal ConnectionInformation(Channel genericOBD2Channel, CommunicationProtocol? genericOBD2Protocol, string adapterName, bool isOBDonUDS, ConnectionProfile connectionProfile = null)
    {
        ConnectionProfile = connectionProfile;
        _genericOBD2Channel = genericOBD2Channel;
        _genericOBD2Protocol = genericOBD2Protocol;
        _adapterName = adapterName;
        _isOBDonUDS = isOBDonUDS;
    }

    public string AdapterName => _adapterName;

    /// <summary>
    /// Gets whether the connection is or would use generic OBD2 mode.
    /// </summary>
    public bool IsGenericOBD2 => _genericOBD2Channel != null;

    /// <summary>
    /// Gets or sets the channel used to communicate with the vehicle in generic OBD2 mode.
    /// </summary>
    /// <remarks>
    /// Modifying this property is for advanced use only and should be done with caution.
    /// Modifying this property may cause unexpected behavior when communicating with the vehicle.
    /// </remarks>
    internal Channel GenericOBD2Channel
    {
        get => _genericOBD2Channel;
        set => _genericOBD2Channel = value;
    }

    /// <summary>
    /// Gets the communication protocol used to communicate with the vehicle in generic OBD2 mode.
    /// </summary>
    public CommunicationProtocol? GenericOBD2Protocol => _genericOBD2Protocol;

    /// <summary>
    /// Gets the profile used for the connection.
    /// </summary>
    public ConnectionProfile ConnectionProfile { get; }

    /// <summary>
    /// Gets whether the connection can scan for enhanced PIDs.
    /// </summary>
    /// <remarks>
    /// Scanning for enhanced PIDs requires an interface that supports looking up enhanced OEM and aftermarket PIDs.
    /// </remarks>
    public bool IsScanningForEnhancedPids
    {
        get => _isScanningForEnhancedPIDs;
        internal set => _isScanningForEnhancedPIDs = value;
    }

    /// <summary>
    /// Gets whether the connection used OBDonUDS communications.
    /// </summary>
    public bool IsOBDonUDS
    {
        get => _isOBDonUDS;
        internal set => _isOBDonUDS = value;
    }

    /// <summary>
    /// Gets whether reading Generic OBD2 modes is allowed.
    /// </summary>
    /// <remarks>
    /// Since this value is based off of the connection profile used when initializing a new adapter or a profile setting that allows rescanning the vehicle
    /// and since the connection profile is both updated automatically when the configuration cannot be determined and can be updated directly by the
    /// software developer, this value may change over time.
    /// </remarks>
    internal bool AllowReadingGenericOBD2Modes { get; } = true;
}
