namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Methods that allow a user to customize some system-wide settings outside of the app.
    /// </summary>
    public interface IAppPlatformSettingsService
    {
        /// <summary>
        /// Shows the context-specific settings UI.
        /// </summary>
        void ShowSettingsUI();
    }
}
