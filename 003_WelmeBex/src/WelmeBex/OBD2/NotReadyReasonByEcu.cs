using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides a list of reasons a vehicle is not emissions ready for inspection/maintenance testing that are associated with one ECU.
/// </summary>
public class NotReadyReasonByEcu
{
    /// <summary>
    /// The ECU name is fixed, and the list of reasons can only change within this class.
    /// </summary>
    private readonly string _ecuName;
    private readonly List<string> reasons = new List<string>();

    /// <summary>
    /// Gets the name of the ECU.
    /// </summary>
    public string EcuName => _ecuName;

    /// <summary>
    /// Gets reasons a vehicle is not emissions ready for inspection/maintenance testing for the given ECU.
    /// </summary>
    public IEnumerable<string> Reasons => reasons;

    /// <summary>
    /// Gets if there are any reasons listed for the given ECU.
    /// </summary>
    public bool Any => reasons.Any();
}
