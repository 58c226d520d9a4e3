using System.Collections.Specialized;
using WelmeBex.Mvvm.Core.Primitives;
using Microsoft.Maui.Controls;  
using System.Diagnostics.CodeAnalysis;
using System.Collections;


namespace OBDFusion.Views;

/// <summary>
/// Collection view that supports grouping
/// </summary>
[SuppressMessage("ReSharper", "UnusedParameter.Local")]
public partial class GroupedVerticalCollectionView : VerticalCollectionView
{
    /// <summary>
    /// Constructor
    /// </summary>
    public GroupedVerticalCollectionView()
    {
        // Callback when descendant is appearing
        BindingContextChanged += (sender, _) =>
        {
            // Runs only for a collection that is both dormant and requires a zero index on
            // appearing; a new binding context wakes it and rebuilds the source.
            if (sender is not VerticalCollectionView { IgnoreUpdates: true } customCollectionView || !customCollectionView.RequiresZeroIndexOnAppearing)
            {
                return;
            }

            // The flag must be cleared before rebuilding, otherwise the handlers below would see
            // it still dormant and skip the update.
            customCollectionView.IgnoreUpdates = false;
            UpdateGroupedItemsSource();
            // The same source is passed as old and new so the non-grouped handling refreshes
            // without a real change.
            HandleNonGroupedItemsSourcePropertyChanged(ItemsSource, ItemsSource);
        };
    }

    public static readonly BindableProperty GroupedItemsSourceProperty = BindableProperty.Create(nameof(GroupedItemsSource), typeof(IEnumerable), typeof(GroupedVerticalCollectionView), propertyChanged: GroupedItemsSourcePropertyChanged);

    /// <summary>
    /// Property that specifies the collection grouped items source.
    /// </summary>
    public IEnumerable GroupedItemsSource
    {
        // The setter has no getter; the grouped source is rebuilt on each assignment.
        set => UpdateGroupedItemsSource(value);
    }

    private void UpdateGroupedItemsSource(IEnumerable value)
    {
        // The same source set again is rebuilt too.
        if (ReferenceEquals(GetValue(GroupedItemsSourceProperty), value))
        {
            UpdateGroupedItemsSource();
            return;
        }

        SetValue(GroupedItemsSourceProperty, value);
    }

    /// <summary>
    /// Rebuilds the items from the grouped items source.
    /// </summary>
    private void UpdateGroupedItemsSource()
    {
        HandleGroupedItemsSourcePropertyChanged(ItemsSource, GetValue(GroupedItemsSourceProperty));
    }

    /// <summary>
    /// Called when the GroupedItemsSource property value changes
    /// </summary>
    /// <param name="bindable">The bindable object whose property changed</param>
    /// <param name="oldValue">The old property value</param>
    /// <param name="newValue">The new property value</param>
    private static void GroupedItemsSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not GroupedVerticalCollectionView collectionView)
        {
            return;
        }

        collectionView.HandleGroupedItemsSourcePropertyChanged(oldValue, newValue);
    }

    /// <summary>
    /// Handle the groupedItemsSource property changed notification
    /// </summary>
    /// <param name="oldValue">Old value</param>
    /// <param name="newValue">New value</param>
    private void HandleGroupedItemsSourcePropertyChanged(object oldValue, object newValue)
    {
        // Is the collection dormant?
        if (IgnoreUpdates && RequiresZeroIndexOnAppearing)
        {
            // Yes, just ignore the update
            return;
        }

        // The old proxy is unhooked before the new one is built so it stops forwarding changes to
        // this view.
        if (oldValue is GroupedItemSourceProxy oldGroupedItemSourceProxy)
        {
            oldGroupedItemSourceProxy.TearDown();

            // Remove event handler
            oldGroupedItemSourceProxy.CollectionChanged -= OldNotifyCollectionChangedOnCollectionChanged;
        }

        // The cast throws if the bound value is not a sequence of IGroupedItems; the entries are
        // copied, so later changes to the groups are not reflected in this proxy.
        var groupedItemSourceProxy = newValue is null ? null : new GroupedItemSourceProxy(new List<IGroupedItems>((IEnumerable<IGroupedItems>)newValue));
        if (groupedItemSourceProxy is not null)
        {
            // Modified items sources suppresses INotifyCollectionChanged events because
            // they are not made on the individaul binding content but rather to the binding
            // context that contains the proxy
            groupedItemSourceProxy.CollectionChanged += OldNotifyCollectionChangedOnCollectionChanged;
        }

        // A null source becomes null here and clears the items.
        SetItemsSource(groupedItemSourceProxy);
    }

    /// <summary>
    /// Proxy class that supports software grouping
    /// </summary>
    private partial class GroupedItemSourceProxy : IEnumerable<IGroupableItem>, INotifyCollectionChanged
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="groupedItems">Grouped item source</param>
        internal GroupedItemSourceProxy(IEnumerable<IGroupedItems> groupedItems)
        {
            // Save all entries
            saveRegularEntries = new List<IGroupableItem>();

            // The list is flat: each group's header comes first, followed by its items. For
            // example, two groups of 2 and 3 items give 7 entries.
            foreach (var groupedItem in groupedItems)
            {
                // Add the group header
                saveRegularEntries.Add(groupedItem.GroupedItemsHeader!);
                // Groups with no items still add their header.
                foreach (var item in groupedItem.Items)
                {
                    saveRegularEntries.Add(item);
                }
            }

            // Callback when item changes
            if (saveRegularEntries is INotifyCollectionChanged collectionChanged)
            {
                // This subscription only happens if the saved list raises change events.
                collectionChanged.CollectionChanged += OnCollectionChanged;
            }
        }

        private readonly List<IGroupableItem> saveRegularEntries;

        public IEnumerator<IGroupableItem> GetEnumerator() => saveRegularEntries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Call this before dropping the proxy so its change handler is removed.
        /// </summary>
        internal void TearDown()
        {
            if (saveRegularEntries is INotifyCollectionChanged collectionChanged)
            {
                collectionChanged.CollectionChanged -= OnCollectionChanged;
            }
        }

        /// <summary>
        /// Event handler for when the collection changes
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // The event is re-raised with the proxy as the sender so listeners see the proxy, not
            // the inner list.
            CollectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Event raised when collection has changed
        /// </summary>
        public event NotifyCollectionChangedEventHandler? CollectionChanged;
    }

    /// <summary>
    /// Called when the groupedItemsSource property has changed by an old ItemsSource property change handler
    /// </summary>
    /// <param name="sender">Notification sender</param>
    /// <param name="e">Notification args</param>
    /// <remarks>
    /// This is a work around because the in MAUI ItemsSource of type IEnumerable requires
    /// this type to support INotifyCollectionChanged whereas prior INotifyPropertyChanged
    /// was supported.  (Which is a pain since the Widows CollectionView only supports IEnumberable regardless.)
    /// This code implements the old INotifyPropertyChanged protocol that was in XF
    /// </remarks>
    private void OldNotifyCollectionChangedOnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Is the collection dormant?
        if (IgnoreUpdates)
        {
            // Yes, do nothing
            return;
        }

        // While the view is dormant, neither notification is sent.
        SendItemsSourceChanged(e, typeof(GroupedVerticalCollectionView));
        SendPropertyChanged(sender, nameof(INotifyCollectionChanged.CollectionChanged));
    }

    /// <summary>
    /// Set the items source
    /// </summary>
    /// <param name="groupedItemsSource">GroupedItems source that is expected to support IEnumerable</param>
    private void SetItemsSource(object? groupedItemsSource)
    {
        // A non-null value must be a flat sequence of groupable items; any other type throws before the property
        // is touched.
        if (groupedItemsSource is not null and not IEnumerable<IGroupableItem>)
        {
            throw new InvalidOperationException($"{nameof(GroupedVerticalCollectionView)} grouped ItemsSource must support {nameof(IEnumerable<IGroupableItem>)}");
        }

        // Get the property
        var itemsSourceProperty = typeof(ItemsView).GetProperty("ItemsSource");
        // Looked up by name through reflection; if the property is missing, this throws instead of
        // silently doing nothing.
        if (itemsSourceProperty is null)
        {
            throw new InvalidOperationException($"{nameof(GroupedVerticalCollectionView)} failed to retrieve ItemSource property");
        }

        // Get the underlying type
        var underlyingType = itemsSourceProperty.PropertyType;

        // retrieve the default value
        var defaultValue = underlyingType is null || !underlyingType.IsValueType ? null : Activator.CreateInstance(underlyingType);

        // Set the value
        SetValue(ItemsSourceProperty, groupedItemsSource ?? defaultValue);
    }
}           
