using WelmeBex.OBD2.Units;

namespace WelmeBex.Utilities.TripManagement.Extensions;

public static class TripMeterExtensions
{
    /// <summary>
    /// The meter's figures in the unit system; fuel and energy aren't measured, so they show no
    /// figure.
    /// </summary>
    public static TripMeterData GetData(this TripMeter tripMeter, IUnitSystemProvider unitSystemProvider) =>
        new(TripFormat.Distance(tripMeter.Distance, unitSystemProvider.UnitSystem), string.Empty, string.Empty, EconomyRating.None, string.Empty, string.Empty, EconomyRating.None);
}
