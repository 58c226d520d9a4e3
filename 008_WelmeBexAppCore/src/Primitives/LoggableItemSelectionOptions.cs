/*
 * Flags for the loggable item selector; values combine with bitwise OR.
 */
using System;

namespace WelmeBex.AppCore.Primitives
{
    [Flags]
    public enum LoggableItemSelectionOptions
    {
        Default = 0,
        ShowAllSAEPids = 0x1,
        DoNotShowSensorPids = 0x2
    }
}
