using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Vehicles.Database;

/// <summary>
/// Finds the vehicle database of a model year and make.
/// </summary>
public interface IVehicleMakeDatabaseHelper
{
    IVehicleMakeDatabase GetVehicleMakeDatabase(int year, string make);

    /// <summary>
    /// The makes, models and options of the vehicles that the make databases on the device hold.
    /// </summary>
    Task<IVehicleMakeDatabase> GetVehicleMakesAsync(int year, VehicleType vehicleType, UnitsType unitsType);
}

public interface IVehicleMakeDatabase
{
    IDataPackageManifestHelper DataPackageManifestHelper { get; }

    /// <summary>
    /// The lists below are sorted, each name once; a year that is no number has none.
    /// </summary>
    List<string> GetAvailableMakes(string year);

    List<string> GetAvailableModels(string year, string make);

    List<string> GetAvailableOptions(string year, string make, string model);

    bool DoesMakeHaveModels(string year, string make);

    bool DoesModelHaveOptions(string year, string make, string model);
}

/// <summary>
/// The files that a make's data package holds.
/// </summary>
public interface IDataPackageManifestHelper
{
    string ManufacturerDatabaseFilePath { get; }
}
