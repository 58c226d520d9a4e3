using WelmeBex.Utilities;

namespace WelmeBex.Maui
{
    /// <summary>
    /// The services the running app registered.
    /// </summary>
    public static class ServiceHelper
    {
        public static T GetRequiredService<T>() where T : notnull => VehicleReason.Locator.GetRequiredService<T>();
    }
}
