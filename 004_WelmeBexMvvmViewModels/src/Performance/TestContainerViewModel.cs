using System.Globalization;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Performance;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Performance;

/// <summary>
/// Edits a vehicle's tests: the delta-speed test's start and finish speeds, in km/h. Saved, they
/// are committed to the vehicle's profile.
/// </summary>
public partial class TestContainerViewModel(VehicleTestSections testSections, IVehicleManagementService vehicleManagementService, IErrorService errorService)
    : Mvvm.Core.ViewModels.ObservableViewModel, AppCore.Interfaces.ICloseableAsync
{
    private string startSpeed = testSections.DeltaSpeed.StartSpeedKph.ToString("0.#", CultureInfo.CurrentCulture);
    private string finishSpeed = testSections.DeltaSpeed.FinishSpeedKph.ToString("0.#", CultureInfo.CurrentCulture);

    public event WelmeBex.Core.AsyncEventHandler? CloseRequested;

    public string StartSpeed
    {
        get => startSpeed;
        set { if (SetProperty(ref startSpeed, value)) SaveCommand.NotifyCanExecuteChanged(); }
    }

    public string FinishSpeed
    {
        get => finishSpeed;
        set { if (SetProperty(ref finishSpeed, value)) SaveCommand.NotifyCanExecuteChanged(); }
    }

    /// <summary>
    /// True once the speeds were saved.
    /// </summary>
    public bool IsSaved { get; private set; }

    /// <summary>
    /// A test runs from a speed of 0 or more up to a higher one.
    /// </summary>
    private bool CanSave => speeds() is { } entered && entered.Start >= 0 && entered.Finish > entered.Start;

    private (double Start, double Finish)? speeds() =>
        double.TryParse(StartSpeed, NumberStyles.Float, CultureInfo.CurrentCulture, out var start) && double.TryParse(FinishSpeed, NumberStyles.Float, CultureInfo.CurrentCulture, out var finish)
            ? (start, finish) : null;

    [RelayCommand(CanExecute = nameof(CanSave))]
    private Task SaveAsync()
    {
        (testSections.DeltaSpeed.StartSpeedKph, testSections.DeltaSpeed.FinishSpeedKph) = speeds()!.Value;
        IsSaved = true;
        return CloseAsync();
    }

    [RelayCommand]
    private Task CancelAsync() => CloseAsync();

    public Task CloseAsync() => CloseRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;

    /// <summary>
    /// Writes the test's speeds to the vehicle's profile, and to the vehicle in use when it is that
    /// one; false when the profile is no longer stored.
    /// </summary>
    public Task<bool> CommitVehicleSpeedTestChanges(Vehicle baseVehicle)
    {
        try
        {
            if (vehicleManagementService.VehicleDatabase.FindById(baseVehicle.Id) is null)
                return Task.FromResult(false);

            foreach (var vehicle in new[] { baseVehicle, vehicleManagementService.ActiveVehicle }.Where(vehicle => vehicle?.Id == baseVehicle.Id))
                (vehicle.DeltaSpeedStartSpeed, vehicle.DeltaSpeedFinishSpeed) = (testSections.DeltaSpeed.StartSpeedKph, testSections.DeltaSpeed.FinishSpeedKph);
            vehicleManagementService.VehicleDatabase.Save(baseVehicle);
            return Task.FromResult(true);
        }
        catch (Exception ex)
        {
            errorService.LogError(ex);
            return Task.FromResult(false);
        }
    }
}
