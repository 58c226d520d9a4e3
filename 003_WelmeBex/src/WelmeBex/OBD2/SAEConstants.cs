namespace WelmeBex.OBD2
{
    /// <summary>
    /// Values shared by every connection, as SAE J1979 sets them.
    /// </summary>
    internal static class SAEConstants
    {
        /// <summary>
        /// Mode 09 (vehicle information) is part of J1979 and stays on.
        /// </summary>
        internal const bool DisableMode09 = false;
    }
}
