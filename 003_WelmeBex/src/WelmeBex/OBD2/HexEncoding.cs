namespace WelmeBex.OBD2
{
    /// <summary>
    /// Writes numbers as the hex text the OBD-II messages use.
    /// </summary>
    internal static class HexEncoding
    {
        /// <summary>
        /// Two upper-case hex digits, such as "0C" for 12.
        /// </summary>
        internal static string FormatByte(int value) => value.ToString("X2");
    }
}
