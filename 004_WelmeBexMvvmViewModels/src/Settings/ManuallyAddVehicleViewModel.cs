using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using static WelmeBex.AppCore.Services.IErrorService.ErrorCategories;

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
      set => vehicleName = value;
   }

   public string VehicleVin
   {
      set => vehicleVin = value;
   }

   /// <summary>
   /// Null or whitespace fails before the regex runs, so Regex.IsMatch never sees a null input.
   /// </summary>
   public bool IsVehicleVinValid => string.IsNullOrWhiteSpace(vehicleVin) is false && Regex.IsMatch(vehicleVin, ManuallyAddVehicleResult.VinPattern);

   internal bool IsCanceled
   {
      get => isCanceled;
      private set => isCanceled = value;
   }

   /// <summary>
   /// Builds a new result on every read; null only after cancel, so OK reaches the null check with
   /// a value unless canceled.
   /// </summary>
   public ManuallyAddVehicleResult? Result => IsCanceled
                                                 ? null
                                                 : new ManuallyAddVehicleResult(vehicleName, vehicleVin);

   /// <summary>
   /// Once set, nothing here clears the flag, so Result stays null for the rest of this instance.
   /// </summary>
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
      var unexpectedErrorResultOption = errorService.GetUnexpectedErrorResultOption(UiDialog, [GetError()]);

      // Closes only when the null assertion reports no fault; otherwise the dialog stays open.
      if (await Fault.AssertIsNotNullAsync(Result, this, unexpectedErrorResultOption, dialogService).ConfigureAwait(false) is false)
      {
         _ = await Fault.AssertIsNotNullAsync(CloseRequested, this, unexpectedErrorResultOption).ConfigureAwait(false);

         await CloseRequested.Invoke(this, EventArgs.Empty).ConfigureAwait(false);
      }
   }

   [RelayCommand]
   async Task Cancel()
   {
      // Marked canceled before closing so a caller reading Result afterwards gets null.
      SetCanceled();

      _ = await Fault.AssertIsNotNullAsync(CloseRequested,
                                       this,
                                       errorService.GetUnexpectedErrorResultOption(UiDialog,
                                                                                   [GetError()])).ConfigureAwait(false);

      await CloseRequested.Invoke(this, EventArgs.Empty).ConfigureAwait(false);
   }
}
