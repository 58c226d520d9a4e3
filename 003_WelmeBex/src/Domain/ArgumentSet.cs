/*
 * Groups a list of NameList objects with a boolean flag and an array of string values. The class
 * has no constructor, so all three start as null or false.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Domain
{
    public class ArgumentSet
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<NameList> lists;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool flag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string[] values;
    }
}
