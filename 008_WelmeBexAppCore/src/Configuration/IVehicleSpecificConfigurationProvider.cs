using System.ComponentModel;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.Configuration;

/// <summary>
/// Represents an object that is able to accumulate data, bind it to a Vehicle and save it.
/// </summary>
public interface IVehicleSpecificConfigurationProvider : INotifyPropertyChanged
{
   /// <summary>
   /// True if the object returns a vehicle-specific configuration information, false otherwise.
   /// </summary>
   bool IsVehicleSpecific { get; }
   /// <summary>
   /// Specifies the vehicle associated with the configuration information provided by this instance.
   /// </summary>
   Vehicle Vehicle { get; }

   /// <summary>
   /// Specifies the file path configuration for this vehicle.
   /// </summary>
   string ConfigurationDescription { get; }

   /// <summary>
   /// Returns the configuration file path for the current <see cref="Vehicle"/>. The vehicle must have a
   /// non-zero <see cref="Vehicle"/> otherwise an exception will be thrown.
   /// </summary>
   string GetVehicleSpecificConfigurationFilePath();

   /// <summary>
   /// Returns if the current <see cref="Vehicle"/> contains configuration information for the current
   /// vehicle. The vehicle must have a non-zero <see cref="Vehicle"/> otherwise an exception will be
   /// thrown.
   /// </summary>
   bool DoesVehicleSpecificConfigurationExistForVehicle(Vehicle vehicle);
}
