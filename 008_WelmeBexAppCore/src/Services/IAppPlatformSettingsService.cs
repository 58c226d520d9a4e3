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

        /// <summary>
        /// The message groups the debug log keeps; empty for all.
        /// </summary>
        IReadOnlyCollection<string> DebugLogMessageGroups { get; }

        /// <summary>
        /// The message types the debug log keeps.
        /// </summary>
        IReadOnlyCollection<WelmeBex.OBD2.Logging.DebugMessageType> DebugLogTypes { get; }

        bool IsDebugConsoleSupported { get; }

        bool IsTextFileLoggingSupported { get; }
    }
}
