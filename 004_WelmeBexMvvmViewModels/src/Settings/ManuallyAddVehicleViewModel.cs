/*
 * Collects a vehicle name and VIN for a manual-add dialog. OK checks the VIN against
 * ManuallyAddVehicleResult.VinPattern; on failure it shows an alert and stays open, otherwise it
 * closes. Cancel marks the dialog canceled and closes. The opener then reads Result, which is null
 * only after a cancel.
 */
using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public partial class ManuallyAddVehicleViewModel : ICloseableAsync
{
   readonly IDialogService dialogService;
   readonly IErrorService errorService;
   string vehicleName;
   string vehicleVin;
   bool isCanceled;

   public ManuallyAddVehicleViewModel(IDialogService dialogService,
                                      IErrorService errorService)
   {
      this.dialogService = dialogService;
      this.errorService = errorService;
   }

   public string VehicleName
   {
      get => vehicleName;
      set => vehicleName = value;
   }

   public string VehicleVin
   {
      get => vehicleVin;
      set => vehicleVin = value;
   }

   /// <summary>
   /// A null or blank VIN fails before the regex runs, since Regex.IsMatch throws on a null input.
   /// </summary>
   public bool IsVehicleVinValid => string.IsNullOrWhiteSpace(vehicleVin) is false && Regex.IsMatch(vehicleVin, ManuallyAddVehicleResult.VinPattern);

   internal bool IsCanceled
   {
      get => isCanceled;
      private set => isCanceled = value;
   }

   /// <summary>
   /// A new result is built from the current fields on every read, so edits made after an earlier
   /// read still show.
   /// </summary>
   public ManuallyAddVehicleResult? Result => IsCanceled
                                                 ? null
                                                 : new ManuallyAddVehicleResult { VehicleName = vehicleName, VehicleVin = vehicleVin };

   public void SetCanceled()
   {
      IsCanceled = true;
   }

   // Implement ICloseableAsync
   /// <inheritdoc cref="ICloseableAsync.CloseRequested"/>
   public event AsyncEventHandler? CloseRequested;

   [RelayCommand]
   async Task OK()
   {
      // Closes only with a result of a valid VIN; otherwise the dialog stays open.
      if (!IsVehicleVinValid)
      {
         await dialogService.DisplayOKAlert(Resources.General.Strings.AddVehicleCaption, Resources.General.Strings.ValidVinRequiredToManuallyAddVehicleText).ConfigureAwait(false);
      }
      else if (Result is not null)
      {
         // Result is null only after SetCanceled, so OK on a canceled dialog does nothing.
         await CloseAsync().ConfigureAwait(false);
      }
   }

   [RelayCommand]
   async Task Cancel()
   {
      SetCanceled();

      await CloseAsync().ConfigureAwait(false);
   }

   /// <summary>
   /// With no subscriber this returns a completed task, so awaiting callers never get null.
   /// </summary>
   public Task CloseAsync() => CloseRequested?.InvokeAsync(this) ?? Task.CompletedTask;
}
