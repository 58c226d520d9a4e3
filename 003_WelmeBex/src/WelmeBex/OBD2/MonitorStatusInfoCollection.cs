using System.Collections;
using System.Collections.Generic;

namespace WelmeBex.OBD2;

/// <summary>
/// Collection of monitor status for one or more ECUs.
/// </summary>
public class MonitorStatusInfoCollection : IEnumerable<MonitorStatusInfo>
{
    /// <summary>
    /// This holds one entry per ECU, in insertion order, and nothing shown here adds to it.
    /// </summary>
    private readonly List<MonitorStatusInfo> monitorStatuses = new List<MonitorStatusInfo>();

    internal MonitorStatusInfoCollection(IEnumerable<MonitorStatusInfo> monitorStatuses)
    {
        this.monitorStatuses.AddRange(monitorStatuses);
    }

    /// <summary>
    /// Gets if one or more ECUs returned monitor data.
    /// </summary>
    public bool Any => monitorStatuses.Count > 0;

    /// <summary>
    /// Gets if any of the ECUs have the MIL on.
    /// </summary>
    public bool IsMILOn
    {
        get
        {
            // The MIL is reported on if any single ECU reports it on, and an empty collection
            // gives false.
            foreach (var monitorStatus in monitorStatuses)
            {
                if (monitorStatus.IsMILOn)
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Gets the total number of trouble codes stored in all of the ECUs.
    /// </summary>
    public int NumberOfTroubleCodes
    {
        get
        {
            var numberOfTroubleCodes = 0;

            // The counts are summed without removing duplicates, so a code reported by two ECUs is
            // counted twice, and an empty collection gives 0.
            foreach (var monitorStatus in monitorStatuses)
            {
                numberOfTroubleCodes += monitorStatus.NumberOfTroubleCodes;
            }

            return numberOfTroubleCodes;
        }
    }

    public IEnumerator<MonitorStatusInfo> GetEnumerator()
    {
        return monitorStatuses.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
