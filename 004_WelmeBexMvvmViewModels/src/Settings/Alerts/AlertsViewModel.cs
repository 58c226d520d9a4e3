/*
 * Backs the alerts settings screen. It shows the global active and inactive action settings and
 * the number of enabled alerts, all read live from the alert monitor's configuration. The simulate
 * commands ask for notification permission and either open the app settings or fire a test alert.
 * Opening the configuration page sets a flag, so the next time this page appears the configuration
 * is saved once and the alert count is refreshed.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Alerts;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace WelmeBex.Mvvm.ViewModels.Settings.Alerts;

public partial class AlertsViewModel
   : ObservableViewModel, ILifecycleResponder
{
   private readonly IAlertMonitor alertMonitor;
   private readonly INavigationService navigationService;
   private readonly IDialogService dialogService;
   private readonly IPermissionService permissionService;
   private readonly IErrorService errorService;
   /// <summary>
   /// Set by ConfigureAlerts and cleared on the next appearance, so the save and refresh happen
   /// once per visit to the configuration page.
   /// </summary>
   private bool configurationPageOpened;

   public AlertsViewModel(
      IAlertMonitor alertMonitor,
      INavigationService navigationService,
      IDialogService dialogService,
      IPermissionService permissionService,
      IErrorService errorService)
   {
      this.alertMonitor = alertMonitor;
      this.navigationService = navigationService;
      this.dialogService = dialogService;
      this.permissionService = permissionService;
      this.errorService = errorService;
   }

   /// <summary>
   /// Coming back from the configuration page, the configuration is saved and its changes taken up.
   /// </summary>
   public async Task OnPageAppearingAsync()
   {
      if (!configurationPageOpened)
         return;

      // Cleared before the await, so an appearance that arrives during the save does not save
      // again.
      configurationPageOpened = false;
      await alertMonitor.SaveConfigurationAsync();
      // Only the count is re-announced, since alerts may have been enabled or disabled on the
      // configuration page.
      OnPropertyChanged(nameof(NumberOfAlertsText));
   }

   /// <summary>
   /// The actions chosen on this screen are saved as it is left.
   /// </summary>
   public Task OnPageDisappearingAsync() => alertMonitor.SaveConfigurationAsync();

   public Task OnPageLoadedAsync() => Task.CompletedTask;

   public Task OnPageUnloadedAsync() => Task.CompletedTask;

   public AlertActionSettings ActiveActionSettings => alertMonitor.Configuration.ActiveActionSettings;
   public AlertActionSettings InactiveActionSettings => alertMonitor.Configuration.InactiveActionSettings;

   /// <summary>
   /// For example, five alerts with three enabled shows "3".
   /// </summary>
   public string NumberOfAlertsText => alertMonitor.Configuration.Alerts.Count(o => o.IsEnabled).ToString();

   [RelayCommand]
   private async Task SimulateActiveAlert()
   {
      // A denied request opens the app settings and a granted one fires the test alert. Any other
      // result does nothing.
      var result = await permissionService.RequestAccess(Permission.Notifications);

      if (result == PermissionResult.Denied)
         await permissionService.OpenAppSettings();
      else if (result == PermissionResult.Granted)
         await alertMonitor.SimulateActiveAlertAsync();
   }

   [RelayCommand]
   private async Task SimulateInactiveAlert()
   {
      var result = await permissionService.RequestAccess(Permission.Notifications);

      if (result == PermissionResult.Denied)
         await permissionService.OpenAppSettings();
      else if (result == PermissionResult.Granted)
         await alertMonitor.SimulateInactiveAlertAsync();
   }

   [RelayCommand]
   private async Task ConfigureAlerts()
   {
      // Set before navigating so the flag is already true when this page appears again.
      configurationPageOpened = true;
      await navigationService.Settings.OpenAlertsConfigurationPageAsync();
   }

   [RelayCommand]
   [method: ExcludeFromCodeCoverage]
   private async Task DisplayHelp() => await navigationService.Help.OpenHelpCategoryPageAsync();
}
