namespace WelmeBex.OBD2.ELM
{
    /// <summary>
    /// Addresses that stand for a group of modules rather than one.
    /// </summary>
    internal static class FunctionalAddresses
    {
        /// <summary>
        /// No extended address byte precedes the payload.
        /// </summary>
        internal const byte NoHeader = 0x00;
    }
}
