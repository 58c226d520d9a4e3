using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Alerts;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Platform;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Config;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.Platform;
using WelmeBex.Mvvm.Resources;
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
   /// Set when the configuration page is opened from this screen.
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

   public AlertActionSettings ActiveActionSettings => alertMonitor.Alerts.ActiveActionSettings;
   public AlertActionSettings InactiveActionSettings => alertMonitor.Alerts.InactiveActionSettings;

   /// <summary>
   /// Counts enabled alerts only, so the text can be lower than the number of configured alerts.
   /// </summary>
   public string NumberOfAlertsText => alertMonitor.Alerts.Count(o => o.IsEnabled).ToString();

   /// <summary>
   /// Asks for notification permission first, since a simulated alert is delivered as a
   /// notification.
   /// </summary>
   [RelayCommand]
   private async Task SimulateActiveAlert()
   {
      var result = await permissionService.RequestAccess(Permission.Notifications);

      // A denial sends the user to the app settings; any result other than denied or granted does
      // nothing.
      if (result == PermissionResult.Denied)
         await permissionService.OpenAppSettings();
      else if (result == PermissionResult.Granted)
         await alertMonitor.SimulateAlertTrigger(isActive: true);
   }

   [RelayCommand]
   private async Task SimulateInactiveAlert()
   {
      var result = await permissionService.RequestAccess(Permission.Notifications);

      if (result == PermissionResult.Denied)
         await permissionService.OpenAppSettings();
      else if (result == PermissionResult.Granted)
         await alertMonitor.SimulateAlertTrigger();
   }

   [RelayCommand]
   private async Task ConfigureAlerts()
   {
      // With no alerts the configuration page would be empty, so an error is shown and no
      // navigation happens.
      if (alertMonitor.Alerts.Count == 0)
      {
         await errorService.Handle(new(I18N.ErrorNoItemsToConfigure));
         return;
      }

      configurationPageOpened = true;
      await navigationService.GoToFreeForm(nameof(AlertConfiguration));
   }

   [RelayCommand]
   [method: ExcludeFromCodeCoverage]
   private async Task DisplayHelp() => await Browser.Open(AlertsConfigurationConstants.ReadMoreOnLoggingAndAlertsUrl);
}
