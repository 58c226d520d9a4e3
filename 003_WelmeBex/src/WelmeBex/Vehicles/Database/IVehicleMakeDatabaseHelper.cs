namespace WelmeBex.Vehicles.Database;

/// <summary>
/// Finds the vehicle database of a model year and make.
/// </summary>
public interface IVehicleMakeDatabaseHelper
{
    IVehicleMakeDatabase GetVehicleMakeDatabase(int year, string make);
}

public interface IVehicleMakeDatabase
{
    IDataPackageManifestHelper DataPackageManifestHelper { get; }
}

/// <summary>
/// The files that a make's data package holds.
/// </summary>
public interface IDataPackageManifestHelper
{
    string ManufacturerDatabaseFilePath { get; }
}
