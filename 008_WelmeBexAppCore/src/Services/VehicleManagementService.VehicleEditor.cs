using WelmeBex.AppCore.Primitives;
using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// What the vehicle editor asks of the vehicles: a vehicle added from its VIN, the figures of a
/// build, the vehicle picked, the enhanced networks and the add-ons' content.
/// </summary>
public partial class VehicleManagementService
{
    /// <summary>
    /// The model year letters and digits of a VIN's tenth character, from 1980 on, in a 30-year
    /// cycle (ISO 3779).
    /// </summary>
    private const string ModelYearCodes = "ABCDEFGHJKLMNPRSTVWXY123456789";

    private bool? hasEnhancedDiagnosticsUpdate;

    public event EventHandler<HasUpdateArgs> CheckForEnhancedDiagnosticsUpdate;

    public event EventHandler HomePage_DownloadAvailableStateChanged;

    public event EventHandler ManageFilesPage_DownloadDiagnosticContentClicked
    {
        add => inAppPurchaseService.ProductContentDownloadStarted += new EventHandler<InAppPurchaseDownloadEventArgs>(value);
        remove => inAppPurchaseService.ProductContentDownloadStarted -= new EventHandler<InAppPurchaseDownloadEventArgs>(value);
    }

    public async Task<OperationResult> ShowManualVinInputWindow(EntryPointType entryPoint)
    {
        var entered = await navigationService.VehicleEditor.OpenManuallyAddVehiclePageAsync();
        if (entered == null)
        {
            return OperationResult.Cancelled;
        }

        int year = DecodeModelYear(entered.VehicleVin);
        var builds = await GetVehiclesOfYearAsync(entered.VehicleVin, year);
        var build = builds.Count == 0 ? null : await DisplayPossibleVehiclesSelectorAsync(builds, false, false);
        var vehicle = AddNewVehicle(entered.VehicleVin, year, build?.Make ?? "", build?.Model ?? "", build?.Option ?? "");
        vehicle.Name = entered.VehicleName;
        if (build != null && await GetAddVehicleVinDecodeInfo(build.Make, build.Model, build.Option) is { } decoded)
        {
            (vehicle.VehicleType, vehicle.DisplacementCcPerRev, vehicle.VolumetricEfficiency) = (decoded.VehicleType, decoded.DisplacementCcPerRev, decoded.VolumetricEfficiency);
            (vehicle.FuelEconomyScaleFactor, vehicle.SpeedScaleFactor, vehicle.PartNumbers) = (decoded.FuelEconomyScaleFactor, decoded.SpeedScaleFactor, decoded.PartNumbers);
            vehicle.ManufacturerDataOptimized = true;
        }

        await SetActiveVehicle(vehicle);
        return OperationResult.OK;
    }

    /// <summary>
    /// A VIN whose tenth character is no model year code is taken for this year's.
    /// </summary>
    private static int DecodeModelYear(string vin)
    {
        int code = vin?.Length >= 10 ? ModelYearCodes.IndexOf(char.ToUpperInvariant(vin[9])) : -1;
        if (code < 0)
        {
            return DateTime.Now.Year;
        }

        int year = 1980 + code;
        while (year + 30 <= DateTime.Now.Year + 1)
        {
            year += 30;
        }

        return year;
    }

    /// <summary>
    /// Each make, model and option of the year that the make databases hold.
    /// </summary>
    private async Task<List<VinDecodedVehicle>> GetVehiclesOfYearAsync(string vin, int year)
    {
        if (vehicleMakeDatabaseHelper == null)
        {
            return [];
        }

        var makes = await vehicleMakeDatabaseHelper.GetVehicleMakesAsync(year, VehicleType.LightDuty, UnitsType.English);
        string y = year.ToString();
        return makes.GetAvailableMakes(y)
            .SelectMany(make => makes.GetAvailableModels(y, make).SelectMany(model =>
                makes.GetAvailableOptions(y, make, model).DefaultIfEmpty(null).Select(option => new VinDecodedVehicle { VIN = vin, Year = year, Make = make, Model = model, Option = option })))
            .ToList();
    }

    /// <summary>
    /// The figures are those that the table shipped with the app gives the make, model and
    /// option; a model or option left empty there stands for any.
    /// </summary>
    public Task<Vehicle> GetAddVehicleVinDecodeInfo(string make, string model, string option)
    {
        using var reader = new StreamReader(typeof(VehicleManagementService).Assembly.GetManifestResourceStream("WelmeBex.AppCore.VehicleSpecifications.csv")!);
        var row = reader.ReadToEnd().ToLines().Skip(1).Select(line => line.Split(','))
            .FirstOrDefault(r => new[] { make, model, option }.Select((name, i) => (i > 0 && r[i].Length == 0) || string.Equals(r[i], name, StringComparison.OrdinalIgnoreCase)).All(same => same));
        return Task.FromResult(row == null ? null : new Vehicle
        {
            Make = make,
            Model = model,
            Option = option,
            VehicleType = Enum.Parse<VehicleType>(row[3]),
            DisplacementCcPerRev = double.Parse(row[4], System.Globalization.CultureInfo.InvariantCulture),
            VolumetricEfficiency = double.Parse(row[5], System.Globalization.CultureInfo.InvariantCulture),
            FuelEconomyScaleFactor = double.Parse(row[6], System.Globalization.CultureInfo.InvariantCulture),
            SpeedScaleFactor = double.Parse(row[7], System.Globalization.CultureInfo.InvariantCulture),
            PartNumbers = row[8],
            ManufacturerDataOptimized = true,
        });
    }

    public void DisplayVehicleSelection(bool requireVehicleSelection) => _ = SelectVehicleAsync(requireVehicleSelection);

    private async Task SelectVehicleAsync(bool requireVehicleSelection)
    {
        var vehicle = await dialogService.DisplayVehicleSelectorAsync(GetVehicles(), ActiveVehicle, requireVehicleSelection);
        if (vehicle != null)
        {
            await SetActiveVehicle(vehicle);
        }
    }

    /// <summary>
    /// Nothing holds off while the active vehicle changes; the change shows as it completes.
    /// </summary>
    public void VehicleUpdateBegin()
    {
    }

    public void VehicleUpdateComplete() => _ = SetActiveVehicle(ActiveVehicle);

    public IEnumerable<EnhancedNetwork> EnhancedNetworkOptions => enhancedDiagnosticService?.Manager.Diagnostic?.Networks ?? [];

    public Task EnhancedInitAndQuietModeAsync() =>
        scanTool?.GetSelectedEnhancedNetwork() is { } network ? Task.Run(() => network.Open(scanTool)) : Task.CompletedTask;

    /// <summary>
    /// Content bought and not on the device waits to be downloaded.
    /// </summary>
    public void RequestCheckForEnhancedDiagnosticsUpdate()
    {
        bool hasUpdate = inAppPurchaseService.GetLicenseFeatureInformation().Any(feature => feature.Purchased && !feature.Downloaded);
        CheckForEnhancedDiagnosticsUpdate?.Invoke(this, new HasUpdateArgs(hasUpdate));
        if (hasEnhancedDiagnosticsUpdate != null && hasEnhancedDiagnosticsUpdate != hasUpdate)
        {
            HomePage_DownloadAvailableStateChanged?.Invoke(this, EventArgs.Empty);
        }

        hasEnhancedDiagnosticsUpdate = hasUpdate;
    }

    public void NavigateToManageFiles() => OpenPage(PageLink.Upgrade);

    public void OpenPage(PageLink page) => _ = navigationService.Settings.OpenPurchaseExtrasPageAsync();

    public double ValidateAndBound(string value, double currentValue, double min, double max) =>
        double.TryParse(value, out double number) ? Math.Clamp(number, min, max) : currentValue;
}
