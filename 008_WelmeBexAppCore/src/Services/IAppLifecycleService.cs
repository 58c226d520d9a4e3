using WelmeBex.AppCore.Primitives;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Tracks whether the phone screen or car screen is visible so other services can decide when
    /// to show UI.
    /// </summary>
    public interface IAppLifecycleService
    {
        /// <summary>
        /// Indicates if the phone/car screen has been activated.
        /// </summary>
        bool IsInForeground { get; }

        /// <summary>
        /// Indicates if either the phone app screen or the car screen has been activated.
        /// </summary>
        bool IsAnyWindowInForeground { get; }

        /// <summary>
        /// Indicates if the car display is activated.
        /// </summary>
        bool IsCarScreenInForeground { get; }

        /// <summary>
        /// Indicates if it is acceptable to launch a popup experience. This could include
        /// dialogs or alerts. It is different from IsInForeground, as multiple popup
        /// experiences could ideally be presented in an app window.
        /// </summary>
        bool IsInPresentableState { get; }

        /// <summary>
        /// Begins listening to platform lifecycle events; the properties above reflect changes only
        /// after this call.
        /// </summary>
        void StartHandlingEvents();

        void StartBackgroundTask();
    }
}
