namespace WelmeBex.OBD2
{
    /// <summary>
    /// OBD2 Blue tooth device settings
    /// </summary>
    public class BluetoothSettings : ConnectionSettings
    {
        #region Constructors

        /// <summary>
        ///  Blue tooth device settings constructor
        /// </summary>
		public BluetoothSettings()
        {

        }

        #endregion

    }
}
