using WelmeBex.AppCore.CarScreen;
using WelmeBex.Core;
using WelmeBex.OBD2.TroubleCodes;
using System;
using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// A service that connects to an Car Screen display.
    /// </summary>
    public interface ICarScreenService
    {
        /// <summary>
        /// Indicates that an external car screen is supported.
        /// </summary>
        bool IsSupported { get; }
        /// <summary>
        /// The name of the implemented engine.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Specifies whether this implementation of the Car Screen service is connected.
        /// </summary>
        bool IsConnected { get; set; }
        /// <summary>
        /// Specifies whether this implementation of the Car Screen service is active.
        /// </summary>
        bool IsActive { get; }
        /// <summary>
        /// Upper limit on how many screens the car display configuration can hold.
        /// </summary>
        int MaxNumberOfScreens { get; }
        /// <summary>
        /// Upper limit on how many PIDs one car screen can show.
        /// </summary>
        int MaxNumberOfPIDsPerScreen { get; }

        /// <summary>
        /// The current car screen layout, filled in by LoadConfigurationAsync.
        /// </summary>
        CarScreenConfiguration Configuration { get; }

        /// <summary>
        /// Marks the car screen service as active or inactive.
        /// </summary>
        void SetIsActive(bool isActive);
        /// <summary>
        /// Reads the saved car screen layout and raises ConfigurationLoaded or
        /// ConfigurationReloaded when it finishes.
        /// </summary>
        Task LoadConfigurationAsync();
        /// <summary>
        /// Saves the current Configuration so it survives the next load.
        /// </summary>
        Task SaveConfigurationAsync();
        /// <summary>
        /// Options that control how trouble codes are read while the car screen is in use.
        /// </summary>
        ReadCodeOptions GetReadCodeOptions();

        /// <summary>
        /// Sets a handler to display an alert.
        /// </summary>
        void SetAlertHandler(ICarScreenAlertHandler handler);

        /// <summary>
        /// Raised when IsConnected changes; the argument carries the new value.
        /// </summary>
        event EventHandler<BoolChangedEventArgs> IsConnectedChanged;

        /// <summary>
        /// Raised after the configuration is loaded for the first time.
        /// </summary>
        event EventHandler ConfigurationLoaded;
        /// <summary>
        /// Raised when a configuration that was already loaded is loaded again.
        /// </summary>
        event EventHandler ConfigurationReloaded;
    }
}
