using System.ComponentModel;

namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// The trips a share exports.
/// </summary>
public enum TripToExport
{
    [Description("The open trip")]
    TripInDropdown,
    [Description("The filtered trips")]
    FilteredTrips,
    [Description("All trips")]
    AllTrips
}
