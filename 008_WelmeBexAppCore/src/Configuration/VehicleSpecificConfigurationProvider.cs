using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities.VehicleManagement.Configuration;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WelmeBex.AppCore.Configuration;

/// <summary>
/// Provider that handles management of vehicle specific configuration.
/// </summary>
public class VehicleSpecificConfigurationProvider : IVehicleSpecificConfigurationProvider, INotifyPropertyChanged
{
    /// <summary>
    /// The vehicle configuration manager.
    /// </summary>
    private IVehicleConfigurationManager vehicleConfigurationManager;

    /// <summary>
    /// The name of the vehicle configuration file.
    /// </summary>
    private string vehicleConfigurationFileName;

    /// <summary>
    /// The file path to vehicle specific configuration file.
    /// </summary>
    private string vehicleSpecificConfigurationFilePath;

    /// <summary>
    /// The vehicle.
    /// </summary>
    private Vehicle vehicle;

    /// <summary>
    /// The property changed event handler for PropertyChanged event.
    /// </summary>
    private PropertyChangedEventHandler? propertyChangedEventHandler;

    /// <summary>
    /// Initializes a new instance of the VehicleSpecificConfigurationProvider class.
    /// </summary>
    /// <param name="vehicleConfigurationManager">The vehicle configuration manager.</param>
    /// <param name="vehicleConfigurationFileName">The name of the vehicle configuration file.</param>
    public VehicleSpecificConfigurationProvider(
        IVehicleConfigurationManager vehicleConfigurationManager,
        string vehicleConfigurationFileName)
    {
        // The manager and file name are stored as given and never changed in this class.
        this.vehicleConfigurationManager = vehicleConfigurationManager;
        this.vehicleConfigurationFileName = vehicleConfigurationFileName;

        // The provider starts on the empty vehicle, so the description and the vehicle-specific
        // flag reflect it until a vehicle is set.
        this.vehicle = Vehicle.Empty;
    }

    /// <summary>
    /// Gets a value indicating whether or not the provider is using vehicle specific
    /// configuration.
    /// </summary>
    public bool IsVehicleSpecific => this.vehicle.IsSpecific;

    /// <summary>
    /// Gets or sets the vehicle associated with the configuration.
    /// </summary>
    public Vehicle Vehicle
    {
        get => this.vehicle;
        private set
        {
            // Both dependent properties are read from the vehicle, so each change raises events
            // for them as well as for the vehicle itself.
            this.vehicle = value;
            this.OnPropertyChanged();
            this.OnPropertyChanged(nameof(this.IsVehicleSpecific));
            this.OnPropertyChanged(nameof(this.ConfigurationDescription));
        }
    }

    /// <summary>
    /// Gets a description of the configuration.
    /// </summary>
    public string ConfigurationDescription => this.vehicle.Description;

    /// <summary>
    /// Returns the configuration file path for the current vehicle, which must be a specific one.
    /// </summary>
    public string GetVehicleSpecificConfigurationFilePath()
    {
        this.vehicleSpecificConfigurationFilePath = this.GetFilePath(this.vehicle);
        return this.vehicleSpecificConfigurationFilePath;
    }

    /// <summary>
    /// Returns whether the vehicle, which must be a specific one, has its configuration file.
    /// </summary>
    public bool DoesVehicleSpecificConfigurationExistForVehicle(Vehicle vehicle) => File.Exists(this.GetFilePath(vehicle));

    private string GetFilePath(Vehicle vehicle)
    {
        if (!vehicle.IsSpecific)
        {
            throw new InvalidOperationException("The configuration belongs to no specific vehicle.");
        }

        return Path.Combine(this.vehicleConfigurationManager.GetVehicleConfigurationDirectory(vehicle), this.vehicleConfigurationFileName);
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
        // A custom event accessor wraps the private delegate so that raising the event goes
        // through OnPropertyChanged only.
        add => this.propertyChangedEventHandler += value;
        remove => this.propertyChangedEventHandler -= value;
    }

    /// <summary>
    /// Called to fire the PropertyChanged event.
    /// </summary>
    /// <param name="propertyName">The name of the property that changed.</param>
    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // With no subscribers the delegate is null and nothing is raised.
        this.propertyChangedEventHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
