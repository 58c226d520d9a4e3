using WelmeBex.Utilities.Services;
using WelmeBex.Vehicles.Database;

namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// Finds a make's vehicle database of a model year in the app's database folder.
/// </summary>
public class VehicleMakeDatabaseHelper(IDirectoryService directoryService, IAppInformationService appInformationService) : IVehicleMakeDatabaseHelper
{
    public IVehicleMakeDatabase GetVehicleMakeDatabase(int year, string make) =>
        new VehicleMakeDatabase(Path.Combine(directoryService.GetDatabaseDirectory(appInformationService.PackageName), $"{make}{year}.db3"));

    /// <summary>
    /// The make's database file; its path is null while the file isn't installed.
    /// </summary>
    private sealed class VehicleMakeDatabase(string filePath) : IVehicleMakeDatabase, IDataPackageManifestHelper
    {
        public IDataPackageManifestHelper DataPackageManifestHelper => this;

        public string ManufacturerDatabaseFilePath => File.Exists(filePath) ? filePath : null;
    }
}
