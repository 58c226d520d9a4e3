/*
 * Holds one displayed PID row: a fixed name and item, the latest value and its min, max and mean
 * as formatted strings, and two flags whose conjunction gives CanEdit. Each setter goes through
 * SetProperty, so bindings hear of a change only when the value really differs.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics;

public class PIDValueRow : ObservableViewModel
{
    private          string       value;
    private          string       min;
    private          string       max;
    private          string       mean;
    private          bool         isPageInEditMode;
    private          bool         isConnected;

    /// <summary>
    /// Set once when the row is built and never raises a change, so it cannot change afterwards.
    /// </summary>
    public string Name
    {
        get;
        init;
    }

    public string Value
    {
        get => value;
        set => SetProperty(ref this.value, value);
    }

    public string Min
    {
        get => min;
        set => SetProperty(ref min, value);
    }

    public string Max
    {
        get => max;
        set => SetProperty(ref max, value);
    }

    public string Mean
    {
        get => mean;
        set => SetProperty(ref mean, value);
    }

    /// <summary>
    /// CanEdit is computed; a change of IsPageInEditMode or IsConnected raises a change for it too.
    /// </summary>
    public bool CanEdit => IsPageInEditMode && IsConnected;

    public bool IsPageInEditMode
    {
        get => isPageInEditMode;
        set { if (SetProperty(ref isPageInEditMode, value)) OnPropertyChanged(nameof(CanEdit)); }
    }

    /// <summary>
    /// Internal, so only code in this assembly connects or disconnects a row; a disconnected row
    /// still stays in any list that holds it.
    /// </summary>
    internal bool IsConnected
    {
        get => isConnected;
        set { if (SetProperty(ref isConnected, value)) OnPropertyChanged(nameof(CanEdit)); }
    }

    internal LoggableItem Item
    {
        get;
        init;
    }
}
