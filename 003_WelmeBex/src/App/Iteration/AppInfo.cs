/*
 * Holds static app details: a display name from the resource lookup, a list of XML parameters, a
 * current name, a selected index and a change event. The static constructor starts the list empty
 * and sets selectedIndex to -1, which is not a valid position in any list.
 */
namespace App.Iteration {
    using Configuration3;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public static class AppInfo {
        private const string FormatVersion = "1.01";
        public static readonly string DisplayName;
        private static readonly List<XmlParameter> parameters;
        private static string currentName;
        private static int selectedIndex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static EventHandler changed;

        static AppInfo()      {
            DisplayName = (string) App.Core.ResourceLookup.AppDisplayName();
            parameters = new List<XmlParameter>();
            selectedIndex = -1;
        }
    }
}
