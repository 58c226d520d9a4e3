using System;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Resources;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Settings.Appearance;

/// <summary>
/// Our view model that defines the elements of visual layout on our pages
/// </summary>
public partial class LayoutAppearanceViewModel : ObservableViewModel
{
    private readonly Preferences preferences;
    private readonly IDeviceInformationService deviceInformationService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;

    private AppNavigationMode selectedNavigationMode;

    /// <summary>
    /// The commands constructor
    /// </summary>
    public LayoutAppearanceViewModel(
        Preferences preferences,
        IDeviceInformationService deviceInformationService,
        IDialogService dialogService,
        IErrorService errorService)
    {
        // The navigation mode is chosen from the saved preference.
        this.preferences = preferences;
        this.deviceInformationService = deviceInformationService;
        this.dialogService = dialogService;
        this.errorService = errorService;

        // set the selected navigation mode
        SelectedNavigationMode = preferences.AppNavigationMode switch
        {
            AppNavigationMode.Shell => AppNavigationMode.Shell,
            AppNavigationMode.NavigationPage => AppNavigationMode.NavigationPage,
            _ => throw new InvalidOperationException($"Unexpected navigation mode {preferences.AppNavigationMode}")
        };
    }

    /// <inheritdoc cref="LayoutAppearanceViewModel"/>
    public AppNavigationMode SelectedNavigationMode
    {
        get => selectedNavigationMode;
        set
        {
            if (selectedNavigationMode != value)
            {
                selectedNavigationMode = value;
                OnPropertyChanged(nameof(SelectedNavigationMode));
                // CanApplyChanges compares against the saved preference, so Apply is enabled only
                // while the selection differs from it.
                ApplyChangesCommand.NotifyCanExecuteChanged();
            }
        }
    }

    /// <summary>
    /// A new mode is written only after the user agrees to restart; it applies when the app starts
    /// again. Declining puts the selection back to the saved value, which disables Apply again.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanApplyChanges), AllowConcurrentExecutions = false, FlowExceptionsToTaskScheduler = true)]
    private async Task ApplyChangesAsync()
    {
        // requires restart
        if (await dialogService.DisplayYesNoAlert(AppResources.RestartRequiredTitle, AppResources.RestartRequiredMessage))
        {
            // write the value
            preferences.AppNavigationMode = selectedNavigationMode;
        }
        else
        {
            // need to reset the value
            SetSelectedNavigationMode();
        }
    }

    /// <summary>
    /// The layout's page sets the mode chosen under this name.
    /// </summary>
    public AppNavigationMode Orientation
    {
        set => SelectedNavigationMode = value;
    }

    private bool CanApplyChanges => selectedNavigationMode != preferences.AppNavigationMode;

    /// <inheritdoc cref="LayoutAppearanceViewModel"/>
    public void SetSelectedNavigationMode()
    {
        // set the selected navigation mode
        SelectedNavigationMode = preferences.AppNavigationMode;
    }
}
