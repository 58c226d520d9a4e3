using WelmeBex.OBD2;

namespace WelmeBex.Utilities;

public static class AppExtensions
{
    /// <summary>
    /// Each way of working out the fuel rate that the flags hold, in the order of the enum.
    /// </summary>
    public static List<FuelRateCalculationMethod> GetFuelCalculationMethods(FuelRateCalculationMethod methods) =>
        Enum.GetValues<FuelRateCalculationMethod>().Where(method => methods.HasFlag(method)).ToList();

    /// <summary>
    /// A figure that is no number or is infinite.
    /// </summary>
    public static bool IsInvalid(this double value) => double.IsNaN(value) || double.IsInfinity(value);
}
