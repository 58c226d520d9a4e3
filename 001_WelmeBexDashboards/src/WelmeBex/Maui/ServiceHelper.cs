namespace WelmeBex.Maui
{
    /// <summary>
    /// The services the running app registered.
    /// </summary>
    public static class ServiceHelper
    {
        public static T GetRequiredService<T>() where T : notnull =>
            IPlatformApplication.Current.Services.GetRequiredService<T>();
    }
}
