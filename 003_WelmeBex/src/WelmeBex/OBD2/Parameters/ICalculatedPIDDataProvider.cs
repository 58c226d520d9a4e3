/*
 * Contract for the scan tool, settings and offline PID provider that calculated PIDs read.
 */
using WelmeBex.OBD2.Interfaces;

namespace WelmeBex.OBD2.Parameters;

public interface ICalculatedPIDDataProvider
{
	ScanTool ScanTool { get; }

	CalculatedPIDSettings Settings { get; }

	IPIDProvider OfflinePIDProvider { get; }
}
