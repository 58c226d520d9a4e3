using System.Diagnostics.CodeAnalysis;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.GaugeControl;
using WelmeBex.OBD2.Interfaces;

namespace WelmeBex.Mvvm.ViewModels.Dashboards;

/// <summary>
/// Subclasses build the new display in Apply; the base stores the result as AddNewDisplayState.
/// </summary>
public abstract class AddNewDisplayViewModel : NextSequencerViewModel
{
    private AddNewDisplayState displayState;

    [ExcludeFromCodeCoverage]
    public abstract AddNewDisplayState Apply();

    public AddNewDisplayState AddNewDisplayState
    {
        get => displayState;
        private set => displayState = value;
    }

    /// <summary>
    /// The state changes only through this call, so it stays at its default until Apply has run
    /// once.
    /// </summary>
    public void ApplyNewDashboardItemAndSave()
    {
        AddNewDisplayState = Apply();
    }
}
