using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2;

/// <summary>
/// Loads the definitions the library ships as data: the emission readiness standards.
/// </summary>
internal static class ParameterDefinitions
{
    private static readonly object syncLock = new object();
    private static List<ReadinessStandard> readinessStandards;

    internal static List<ReadinessStandard> ReadinessStandards => readinessStandards;

    /// <summary>
    /// Reads the standards from the Readiness resource once.
    /// </summary>
    internal static void Load()
    {
        lock (syncLock)
        {
            readinessStandards ??= Properties.Resources.Readiness.Split('\n')
                .Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith('#'))
                .Select(line => line.Split(';'))
                .Select(fields => new ReadinessStandard(fields[0], fields[1], fields[2], fields[3], fields[4] == "1", fields[5] == "1", fields[6] == "1",
                    fields[7] == "1", fields[8] == "1", fields[9] == "1", int.Parse(fields[10])))
                .ToList();
        }
    }
}
