namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// The mass of air that burns one mass of each fuel completely.
/// </summary>
public static class UserFuelTypeExtensions
{
    extension(UserFuelType fuelType)
    {
        public double StoichiometricRatio => fuelType switch
        {
            UserFuelType.Diesel => 14.5,
            UserFuelType.E85 => 9.8,
            UserFuelType.E100 => 9.0,
            _ => 14.7
        };
    }
}
