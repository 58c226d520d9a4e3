/*
 * Holds command strings in a HashSet, which stores each string once and, by default, matches
 * case-sensitively.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2
{
    class CommandBlacklist
    {
        HashSet<string> blacklistedCommands;
    }
}
