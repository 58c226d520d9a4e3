/*
 * Holds the ScanTool it configures and a nested static class of command strings for setting the
 * Bluetooth modem COD and the Bluetooth broadcast name.
 */
namespace WelmeBex.OBD2.IxtaVel
{
    public class IxtaVelConfiguration
    {
        private readonly ScanTool scantool;
        /// <summary>
        /// Nested, private and static, so these command strings are visible only inside
        /// IxtaVelConfiguration.
        /// </summary>
        private static class Commands
        {
            #region Set Bluetooth Modem COD
            internal static readonly string SetBluetoothModemCOD;
            #endregion

            #region Set Bluetooth Broadcast Name
            internal static readonly string SetBluetoothBroadcastName;
            #endregion
        }
    }
}
