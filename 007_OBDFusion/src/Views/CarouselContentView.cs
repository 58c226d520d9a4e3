namespace OBDFusion.Views;

using System.Collections;
using System.Collections.Specialized;


/// <summary>
/// Carousel view.
/// </summary>
public partial class CarouselContentView : global::Microsoft.Maui.Controls.ContentView
{
    #region Properties

    /// <summary>
    /// Bindable property for <see cref="EmptyView"/>
    /// </summary>
    public static readonly global::Microsoft.Maui.Controls.BindableProperty EmptyViewProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(nameof(EmptyView), typeof(object), typeof(CarouselContentView), propertyChanged: OnEmptyViewChanged);

    /// <summary>
    /// Bindable property for <see cref="ItemsSource"/>
    /// </summary>
    public static readonly global::Microsoft.Maui.Controls.BindableProperty ItemsSourceProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselContentView), propertyChanged: OnItemsSourceChanged);

    /// <summary>
    /// Bindable property for <see cref="Position"/>
    /// </summary>
    public static readonly global::Microsoft.Maui.Controls.BindableProperty PositionProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselContentView), defaultValue: 0, propertyChanged: PositionPropertyChanged);

    /// <summary>
    /// Determines if we're initializing and should not observe events
    /// </summary>
    public bool IsInitializing
    {
        // Starts true, so events are ignored until the owner sets it to false after setup.
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set;
    } = true;

    /// <summary>
    /// Determines if swiping should be allowed
    /// </summary>
    public bool IsSwipeEnabled
    {
        // Defaults to false; swiping stays off unless it is turned on.
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set;
    }

    /// <summary>
    /// Gets or sets the indicator view
    /// </summary>
    [global::System.ComponentModel.TypeConverter(typeof(global::Microsoft.Maui.Controls.ReferenceTypeConverter))]
    public global::Microsoft.Maui.Controls.IndicatorView IndicatorView
    {
        // The ReferenceTypeConverter lets XAML point this at a named IndicatorView with
        // x:Reference.
        get;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set;
    }

    

    

    /// <summary>
    /// Gets/Sets view to display when the data source has no items.
    /// </summary>
    public object EmptyView
    {
        // Used when ItemsSource has no items; changing it calls OnEmptyViewChanged.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set => this.SetValue(EmptyViewProperty, value);
    }

    /// <summary>
    /// Gets/sets the source of items to display in the carousel
    /// </summary>
    public IEnumerable ItemsSource
    {
        // An IEnumerable source; one that also raises collection-changed events can keep the
        // layout updated through OnNotifyCollectionChangedOnCollectionChanged.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set => this.SetValue(ItemsSourceProperty, value);
    }



    /// <summary>
    /// Gets or sets the current position
    /// </summary>
    public int Position
    {
        // Position is a zero-based index with a default of 0; each change goes through
        // PositionPropertyChanged.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set => this.SetValue(PositionProperty, value);
    }
    #endregion

    /// <summary>
    /// Called when the empty view changes
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void OnEmptyViewChanged(global::Microsoft.Maui.Controls.BindableObject bindable, object oldValue, object newValue)
    {
    }

    /// <summary>
    /// Called when the items source changes
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void OnItemsSourceChanged(global::Microsoft.Maui.Controls.BindableObject bindable, object oldValue, object newValue)
    {
    }

    /// <summary>
    /// Called when the position changes
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void PositionPropertyChanged(global::Microsoft.Maui.Controls.BindableObject bindable, object oldValue, object newValue)
    {
    }

    /// <summary>
    /// Remove all added views
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RemoveAllViews()
    {
    }

    /// <summary>
    /// Adds a empty UI View
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AddEmptyView()
    {
    }

    /// <summary>
    /// Force child layout
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LayoutChildren()
    {
    }

    /// <summary>
    /// Layout an individual child
    /// </summary>
    /// <param name="child">the desired child</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LayoutChild(global::Microsoft.Maui.Controls.VisualElement child)
    {
    }

    /// <summary>
    /// Scrolls to the desired position
    /// </summary>
    /// <param name="position">the desired position</param>
    /// <param name="animated">whether or not to animate the change</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ScrollToPosition(int position, bool animated = true)
    {
    }

    /// <summary>
    /// Triggers invalidation of measure so the layout can update correctly.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InvalidateScrollViewMeasure()
    {
    }

    /// <summary>
    /// Actually change the position.
    /// </summary>
    /// <param name="position">the desired position</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ChangePositionInternal(int position)
    {
    }

    /// <summary>
    /// When the collection changes we need to change our layout
    /// </summary>
    /// <param name="sender">The sending object</param>
    /// <param name="e">The event arguments</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnNotifyCollectionChangedOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
    }

    /// <summary>
    /// Called when the layout changes so we can adjust correctly
    /// </summary>
    /// <param name="sender">The sending object</param>
    /// <param name="e">The event arguments</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnSizeChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Called when the scrollview has ended scrolling.
    /// </summary>
    /// <param name="sender">The sending object</param>
    /// <param name="e">The event arguments</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ScrollViewOnScrollingEnded(object sender, EventArgs e)
    {
    }
}
