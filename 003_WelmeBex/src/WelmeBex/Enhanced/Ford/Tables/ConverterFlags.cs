/*
 * Bit flags: HasLookupTable (1) and HasState (2) combine with OR to 3.
 */
using System;
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
    [System.Reflection.Obfuscation(Exclude = false)]
    [Flags]
    public enum ConverterFlags
    {
        HasLookupTable = 1,
        HasState = 2
    }
}
