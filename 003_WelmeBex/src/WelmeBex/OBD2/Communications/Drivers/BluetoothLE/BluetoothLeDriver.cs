using Java.Lang;
using Java.Util;
using WelmeBex.OBD2.Abstractions;
using WelmeBex.OBD2.Enumerations;
using WelmeBex.OBD2.Extensions;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Properties;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

internal class BluetoothLeDriver : BaseBluetoothLeDriver
{
    internal static string ErrorConnectingResolution
    {
        get;
    }

    /// <summary>
    /// Resolution text shown to the user when connecting fails.
    /// </summary>
    protected override string ConnectFailureResolution
    {
        get;
    }
}
