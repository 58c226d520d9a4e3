/*
 * Backs a dashboard page's settings dialog: a keep-screen-on flag copied from the page and a
 * background colour selector seeded with the page's colour. OK writes the flag back to the page,
 * while Cancel sets UserCanceled instead, and both then raise CloseRequested so the view can
 * close. CloseAsync raises the same event without recording either outcome.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using ColorSelectorViewModel = WelmeBex.Mvvm.ViewModels.Color.ColorSelectorViewModel;

namespace WelmeBex.Mvvm.ViewModels.Dashboards;

public partial class DashboardSettingsViewModel : ICloseableAsync
{
    private readonly IErrorService errorService;
    private bool userCanceled;
    private readonly ColorSelectorViewModel colorSelector;
    private readonly SingleDashboardPage dashboardPage;
    private AsyncEventHandler? closeRequested;


    public DashboardSettingsViewModel(SingleDashboardPage dashboardPage, IDialogService dialogService,
        IErrorService errorService)
    {
        this.errorService = errorService;
        this.dashboardPage = dashboardPage;
        // The comparison with true turns a null setting, should the page hold one, into off.
        KeepScreenOn = dashboardPage.IsScreenOn == true;
        colorSelector = new ColorSelectorViewModel("Background Color", dashboardPage.BackgroundColor, dialogService);
    }

    /// <summary>
    /// True once the user cancelled, so the chosen colour is not applied.
    /// </summary>
    public bool UserCanceled => userCanceled;

    /// <summary>
    /// Keep the screen on while the page is shown; the page takes it on OK.
    /// </summary>
    public bool KeepScreenOn { get; set; }

    /// <summary>
    /// With no subscriber this yields a completed task, so callers can always await it.
    /// </summary>
    public Task CloseAsync() => closeRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;

    [RelayCommand, UsedImplicitly]
    [ExcludeFromCodeCoverage]
    private async Task Cancel()
    {
        userCanceled = true;
        if (closeRequested != null)
            await closeRequested.Invoke(this, EventArgs.Empty);
    }

    [RelayCommand, UsedImplicitly]
    [ExcludeFromCodeCoverage]
    private async Task OK()
    {
        // Only OK copies the flag back; after Cancel the page keeps its earlier setting.
        dashboardPage.IsScreenOn = KeepScreenOn;
        if (closeRequested != null)
            await closeRequested.Invoke(this, EventArgs.Empty);
    }

    public event AsyncEventHandler? CloseRequested
    {
        add => closeRequested += value;
        remove => closeRequested -= value;
    }

    public ColorSelectorViewModel BackgroundColor => colorSelector;
}
