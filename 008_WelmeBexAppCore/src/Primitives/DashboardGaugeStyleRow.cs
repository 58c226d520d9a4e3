/*
 * Serves as a bindable row for one gauge style in a grouped list, keeping its group, item type,
 * name, gauge view, style and delete permission. Those values are set once in an initializer
 * through SetProperty; only IsSelected and the sequencer object change later. TearDown empties the
 * row when it leaves use.
 */
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.Sequencer;
using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.AppCore.Primitives;

public class DashboardGaugeStyleRow : ObservableViewModel, IGroupableItem
{
    private readonly string mGroupName;
    private readonly DashboardItemType mDashboardItemType;
    private readonly string mName;
    private IGaugeView gaugeView;
    private readonly GaugeStyle mStyle;
    private bool isSelected;
    private readonly bool mCanDelete;

    public required string GroupName
    {
        get => mGroupName;
        init
        {
            SetProperty(ref mGroupName, value);
        }
    }

    public required DashboardItemType DashboardItemType
    {
        get => mDashboardItemType;
        init
        {
            SetProperty(ref mDashboardItemType, value);
        }
    }

    public required string Name
    {
        get => mName;
        init
        {
            SetProperty(ref mName, value);
        }
    }

    public required IGaugeView GaugeView
    {
        get => gaugeView;
        init
        {
            SetProperty(ref gaugeView, value);
        }
    }

    public required GaugeStyle Style
    {
        get => mStyle;
        init
        {
            SetProperty(ref mStyle, value);
        }
    }

    /// <summary>
    /// Selection is pushed in by the view and raised as a change notification.
    /// </summary>
    public bool IsSelected
    {
        get => isSelected;
        set
        {
            // SetProperty stores the value and raises IsSelected's change notification.
            SetProperty(ref isSelected, value);
        }
    }

    public required bool CanDelete
    {
        get => mCanDelete;
        init
        {
            SetProperty(ref mCanDelete, value);
        }
    }

    /// <summary>
    /// Each row gets its own new sequencer object unless one is assigned.
    /// </summary>
    public SequencerBindableObject SequencerBindableObjectBackingValue { get; set; } = new();

    /// <summary>
    /// Clears selection and announces it before dropping the gauge view reference; after this
    /// GaugeView returns null despite its non-nullable type.
    /// </summary>
    public void TearDown()
    {
        ClearProperties();
        gaugeView = null!;
    }

    /// <summary>
    /// The row shows as not selected, and its bindings read it afresh.
    /// </summary>
    private void ClearProperties()
    {
        // Writes the field directly instead of through SetProperty, so no IsSelected-only event is
        // sent; the empty-name event that follows covers it.
        isSelected = false;
        // An empty property name is the INotifyPropertyChanged signal that every property may have
        // changed.
        OnPropertyChanged(string.Empty);
    }
}
