using WelmeBex.Enhanced.Common;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.Services;
using WelmeBex.Vehicles.Database;

namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// Finds a make's vehicle database of a model year in the app's database folder; the makes,
/// models and options come from the make databases of the add-ons on the device, each named,
/// with its manufacturer and years, by its add-on's manifest.
/// </summary>
public class VehicleMakeDatabaseHelper(IDirectoryService directoryService, IAppInformationService appInformationService) : IVehicleMakeDatabaseHelper
{
    public IVehicleMakeDatabase GetVehicleMakeDatabase(int year, string make) =>
        new VehicleMakeDatabase(Path.Combine(directoryService.GetDatabaseDirectory(appInformationService.PackageName), $"{make}{year}.db3"), EnhancedDiagnosticManager.GetDiagnosticDataRootPath(directoryService));

    /// <summary>
    /// The add-on databases hold no vehicle type or region, so every vehicle of a year is listed;
    /// the year's vehicles are read here, off the caller's thread, before the lists are asked for.
    /// </summary>
    public Task<IVehicleMakeDatabase> GetVehicleMakesAsync(int year, VehicleType vehicleType, UnitsType unitsType) =>
        Task.Run(() =>
        {
            var database = GetVehicleMakeDatabase(year, null);
            database.GetAvailableMakes(year.ToString());
            return database;
        });

    /// <summary>
    /// The make's database file, whose path is null while the file isn't installed, and the
    /// vehicles of the add-ons' make databases, read once a year.
    /// </summary>
    private sealed class VehicleMakeDatabase(string filePath, string contentFolder) : IVehicleMakeDatabase, IDataPackageManifestHelper
    {
        private readonly Dictionary<int, List<(string Make, string Model, string Option)>> vehiclesByYear = [];

        public IDataPackageManifestHelper DataPackageManifestHelper => this;

        public string ManufacturerDatabaseFilePath => File.Exists(filePath) ? filePath : null;

        public List<string> GetAvailableMakes(string year) => Names(year, v => true, v => v.Make);

        public List<string> GetAvailableModels(string year, string make) => Names(year, v => Same(v.Make, make), v => v.Model);

        public List<string> GetAvailableOptions(string year, string make, string model) =>
            Names(year, v => Same(v.Make, make) && Same(v.Model, model), v => v.Option);

        public bool DoesMakeHaveModels(string year, string make) => GetAvailableModels(year, make).Count > 0;

        public bool DoesModelHaveOptions(string year, string make, string model) => GetAvailableOptions(year, make, model).Count > 0;

        private static bool Same(string name, string other) => string.Equals(name, other, StringComparison.OrdinalIgnoreCase);

        private List<string> Names(string year, Func<(string Make, string Model, string Option), bool> match, Func<(string Make, string Model, string Option), string> name) =>
            int.TryParse(year, out int modelYear)
                ? GetVehicles(modelYear).Where(match).Select(name).Where(n => !string.IsNullOrWhiteSpace(n)).Distinct(StringComparer.OrdinalIgnoreCase).Order().ToList()
                : [];

        /// <summary>
        /// The vehicles of the year in each make database whose manifest lists the year.
        /// </summary>
        private List<(string Make, string Model, string Option)> GetVehicles(int year)
        {
            lock (vehiclesByYear)
            {
                if (!vehiclesByYear.TryGetValue(year, out var vehicles))
                {
                    vehicles = [];
                    foreach (var manifest in EnhancedDiagnosticManager.GetManifestPaths(contentFolder).Select(EnhancedDiagnosticManifest.Load).Where(m => m.VehicleYears.Contains(year)))
                    {
                        using var database = EnhancedDiagnosticManager.CreateProvider(manifest, contentFolder, null, null)?.Database;
                        if (database != null)
                        {
                            database.Open();
                            vehicles.AddRange(database.GetVehicleNames(year, Format.Capitalize(manifest.Manufacturer)));
                        }
                    }

                    vehiclesByYear[year] = vehicles;
                }

                return vehicles;
            }
        }
    }
}
