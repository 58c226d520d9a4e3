using System.Globalization;
using WelmeBex.OBD2.Units;

namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// Trip figures as they are shown, in the unit system; metric while none is chosen.
/// </summary>
public static class TripFormat
{
    private const double KilometersPerMile = 1.609344;

    public static string Distance(double kilometers, UnitSystem unitSystem) => unitSystem?.IsMetric != false
        ? string.Format(CultureInfo.CurrentCulture, "{0:0.0} km", kilometers)
        : string.Format(CultureInfo.CurrentCulture, "{0:0.0} mi", kilometers / KilometersPerMile);

    public static string Duration(TimeSpan duration) => duration.ToString(@"h\:mm\:ss", CultureInfo.CurrentCulture);
}
