/*
 * Describes a PID for selection: its name, its units and whether it is supported.
 */
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.Interfaces;

public interface IPidSelectorInformation
{
   string PidName { get; }
   string UnitsName { get; }
   bool IsPidSupported { get; }
}
