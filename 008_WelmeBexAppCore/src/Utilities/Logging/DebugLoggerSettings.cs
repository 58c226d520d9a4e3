/*
 * Holds the values the debug logger reads, fixed once built: which message types pass, the file's
 * path, size limit and header, and whether console and file output are on.
 */
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Units;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// What the debug log keeps and where it writes it.
/// </summary>
public class DebugLoggerSettings(IReadOnlyCollection<string> messageGroups, string filePath, IReadOnlyCollection<DebugMessageType> messageTypes,
    int maximumFileSizeInMegabytes, string appName, string appVersion, bool appendToFile)
{
    public IReadOnlyCollection<string> MessageGroups { get; } = messageGroups;
    public string FilePath { get; } = filePath;
    public IReadOnlyCollection<DebugMessageType> MessageTypes { get; } = messageTypes;
    /// <summary>
    /// Once the file grows past this many megabytes (10 gives 10,485,760 bytes), the logger empties
    /// it before writing the next line.
    /// </summary>
    public int MaximumFileSizeInMegabytes { get; } = maximumFileSizeInMegabytes;
    public string AppName { get; } = appName;
    public string AppVersion { get; } = appVersion;
    /// <summary>
    /// Start appends when either this or its own argument is true.
    /// </summary>
    public bool AppendToFile { get; } = appendToFile;

    public UnitSystem UnitSystem { get; init; }
    public bool UseFahrenheitUnits { get; init; }
    public bool AreVoltageValuesInVolts { get; init; }
    public bool AreAlcoholMixValuesInPercentages { get; init; }
    public bool PressuresInPsi { get; init; }
    public bool PressuresInBar { get; init; }
    public bool EnableConsole { get; init; }
    /// <summary>
    /// When false, Start opens no file and FilePath goes unused.
    /// </summary>
    public bool EnableTextFile { get; init; }
}
