/*
 * A vertical Syncfusion list view with extra bindable settings. VerticalItemSpacing becomes top
 * and bottom item spacing, CanReorderItems switches slide reordering, and UseDynamicHeight sizes
 * the view from its item count. The view also watches whatever ItemsSource holds and republishes
 * its changes through its own CollectionChanged event, which the dynamic height listens to.
 */
using Syncfusion.Maui.ListView;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace OBDFusion.Views;

public partial class VerticalCollectionView : SfListView
{
    public VerticalCollectionView() : base()
    {
        // The orientation is fixed once here; no other member of this class changes it.
        this.Orientation = Syncfusion.Maui.ListView.Orientation.Vertical;
    }

    #region VERTICALITEMSPACING PROPERTY
    public static readonly BindableProperty VerticalItemSpacingProperty = BindableProperty.Create(nameof(VerticalItemSpacing), typeof(double), typeof(VerticalCollectionView), 0d, propertyChanged: OnVerticalItemSpacingChanged);

    public double VerticalItemSpacing
    {
        get => (double)GetValue(VerticalItemSpacingProperty);
        set => SetValue(VerticalItemSpacingProperty, value);
    }

    private static void OnVerticalItemSpacingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (VerticalCollectionView)bindable;

        if (newValue != null)
        {
            // The value is parsed from its text form and used for both top and bottom. A spacing
            // of 4 becomes Thickness(0, 4, 0, 4).
            control.ItemSpacing = new Syncfusion.Maui.Core.Thickness(0, Double.Parse(newValue.ToString()), 0, Double.Parse(newValue.ToString()));
        }
        else
        {
            // A null value resets the spacing to zero on all sides.
            control.ItemSpacing = new Syncfusion.Maui.Core.Thickness(0);
        }
    }
    #endregion

    #region CanReorderItemsProperty
    /// <summary>
    /// Hides the base CanReorderItems with its own bool, which is mapped onto ReorderMode.
    /// </summary>
    public static new readonly BindableProperty CanReorderItemsProperty = BindableProperty.Create(nameof(CanReorderItems), typeof(bool), typeof(VerticalCollectionView), false, propertyChanged: OnCanReorderItemsChanged);

    public bool CanReorderItems
    {
        set => SetValue(CanReorderItemsProperty, value);
    }

    private static void OnCanReorderItemsChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (VerticalCollectionView)bindable;

        // True gives slide reordering. False, or null through Convert.ToBoolean, turns reordering
        // off.
        if (Convert.ToBoolean(newValue) == true)
        {
            control.ReorderMode = ReorderMode.Slide;
        }
        else
        {
            control.ReorderMode = ReorderMode.None;
        }
    }
    #endregion

    #region UseDynamicHeight Property
    public static readonly BindableProperty UseDynamicHeightProperty = BindableProperty.Create(nameof(UseDynamicHeight), typeof(bool), typeof(VerticalCollectionView), false, propertyChanged: OnUseDynamicHeightChanged);

    /// <summary>
    /// The height of a row, from which the dynamic height is counted.
    /// </summary>
    public double RowHeight { get; set; }

    public bool UseDynamicHeight
    {
        get => (bool)GetValue(UseDynamicHeightProperty);
        set => SetValue(UseDynamicHeightProperty, value);
    }

    /// <summary>
    /// Runs only when CollectionChanged fires, so the height follows each Reset or item change, not
    /// the moment UseDynamicHeight turns on.
    /// </summary>
    private void Collection_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (UseDynamicHeight == false)
            return;

        // A null items source leaves HeightRequest as it was.
        if(ItemsSource != null)
        {
            var enumerable = ItemsSource;
            // ItemsSource is only an IEnumerable, so the count comes from walking every item.
            var enumerator = enumerable.GetEnumerator();
            var count = 0;

            while(enumerator.MoveNext()) count++;

            // Each row counts its height plus spacing above and below it. For example, 5 items
            // with RowHeight 40 and spacing 4 give 5 × (40 + 8) = 240.
            HeightRequest = count * (RowHeight + VerticalItemSpacing * 2);
        }
    }

    private static void OnUseDynamicHeightChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (VerticalCollectionView)bindable;

        // True hooks the handler to the view's own event and false unhooks it. The bindable
        // property calls this only when the value changes, so it cannot hook twice in a row.
        if (Convert.ToBoolean(newValue) == true)
        {
            control.CollectionChanged += control.Collection_CollectionChanged;
        }
        else
        {
            control.CollectionChanged -= control.Collection_CollectionChanged;
        }
    }
    #endregion

    #region Items source changes
    /// <summary>
    /// Raised when the items source is replaced or its items change.
    /// </summary>
    public event NotifyCollectionChangedEventHandler? CollectionChanged;

    /// <summary>
    /// While true the view is dormant: it passes on no changes of its items.
    /// </summary>
    public bool IgnoreUpdates { get; set; }

    /// <summary>
    /// Whether a dormant view waits for a new binding context to show its items again.
    /// </summary>
    public bool RequiresZeroIndexOnAppearing { get; set; }

    /// <summary>
    /// The collection that is currently hooked, kept so it can be unhooked when ItemsSource
    /// changes.
    /// </summary>
    private IEnumerable? observedItemsSource;

    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        // The reference check skips re-hooking when ItemsSource is reported again with the same
        // object.
        if (propertyName == nameof(ItemsSource) && !ReferenceEquals(ItemsSource, observedItemsSource))
        {
            HandleNonGroupedItemsSourcePropertyChanged(observedItemsSource, ItemsSource);
        }
    }

    /// <summary>
    /// Follows the items of the new items source, and tells the listeners that the items were replaced.
    /// </summary>
    protected void HandleNonGroupedItemsSourcePropertyChanged(object? oldValue, object? newValue)
    {
        // Unhooking the old source first stops its changes from reaching this view after it is
        // replaced.
        if (oldValue is INotifyCollectionChanged oldItems)
        {
            oldItems.CollectionChanged -= OnItemsChanged;
        }
        observedItemsSource = newValue as IEnumerable;
        if (newValue is INotifyCollectionChanged newItems)
        {
            newItems.CollectionChanged += OnItemsChanged;
        }
        // This Reset is sent directly, so it goes out even while IgnoreUpdates is true.
        SendItemsSourceChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset), GetType());
    }

    private void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Changes that arrive while IgnoreUpdates is true are dropped, not queued.
        if (!IgnoreUpdates)
        {
            SendItemsSourceChanged(e, GetType());
        }
    }

    /// <summary>
    /// Tells the listeners of CollectionChanged that the items changed.
    /// </summary>
    protected void SendItemsSourceChanged(NotifyCollectionChangedEventArgs e, Type senderType)
    {
        // senderType is not used; listeners receive this view as the sender.
        CollectionChanged?.Invoke(this, e);
    }

    protected void SendPropertyChanged(object? sender, string propertyName)
    {
        // Runs through the override above, so raising it for ItemsSource re-hooks the source if it
        // has changed.
        OnPropertyChanged(propertyName);
    }
    #endregion

    #region Header and Footer
    /// <summary>
    /// Set-only wrappers over the base HeaderProperty and FooterProperty.
    /// </summary>
    public object Header
    {
        set => SetValue(HeaderProperty, value);
    }

    public object Footer
    {
        set => SetValue(FooterProperty, value);
    }
    #endregion
}
