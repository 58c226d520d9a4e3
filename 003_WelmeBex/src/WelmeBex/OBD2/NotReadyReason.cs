using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides reasons a vehicle is not emissions ready for inspection/maintenance testing, broken down by ECU.
/// </summary>
public class NotReadyReason
{
    /// <summary>
    /// The reasons are exposed as the live list with an IEnumerable type, so callers can cast it
    /// back to a List and change it.
    /// </summary>
    private readonly List<NotReadyReasonByEcu> reasonsByEcu = new List<NotReadyReasonByEcu>();

    /// <summary>
    /// Gets reasons that a vehicle is not emissions ready for inspection/maintenance testing, broken down by ECU.
    /// </summary>
    public IEnumerable<NotReadyReasonByEcu> ReasonsByEcu => reasonsByEcu;

    /// <summary>
    /// Gets if there are one or more not ready reasons.
    /// </summary>
    public bool Any => reasonsByEcu.Any();
}
