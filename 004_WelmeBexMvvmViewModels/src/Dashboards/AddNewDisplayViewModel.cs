using System.Diagnostics.CodeAnalysis;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Dashboards;

/// <summary>
/// Subclasses build the new display in Apply; the base stores the result as AddNewDisplayState.
/// </summary>
public abstract class AddNewDisplayViewModel : NextSequencerViewModel
{
    private AddNewDisplayState displayState;

    protected AddNewDisplayViewModel(AddNewDisplayState addNewDisplayState, IMainThreadService mainThreadService, IErrorService errorService)
        : base(mainThreadService, errorService)
    {
        displayState = addNewDisplayState;
    }

    [ExcludeFromCodeCoverage]
    public abstract AddNewDisplayState Apply();

    public AddNewDisplayState AddNewDisplayState
    {
        get => displayState;
        private set => displayState = value;
    }

    /// <summary>
    /// The state changes only through this call. Once a step has built the new display, it is
    /// added to the page, the page is saved and the caller is told.
    /// </summary>
    public void ApplyNewDashboardItemAndSave()
    {
        AddNewDisplayState = Apply();
        if (AddNewDisplayState.DashboardItem is { } dashboardItem)
        {
            AddNewDisplayState.DashboardPage.AddDashboardItem(PlatformContext.Instance, dashboardItem);
            AddNewDisplayState.DashboardPage.Save();
            AddNewDisplayState.OnNewDisplayAdded();
        }
    }
}
