using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// Enumeration of all the different MDX conversion types.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]    
    public enum FordMdxConversionType : int
    {
        /// <summary>
        /// Numeric is 0 by declaration order; new types belong at the end.
        /// </summary>
        Numeric,
        Enum,
        Bytes,
        BCD,
        ASCII,
        DTC
    }
}
