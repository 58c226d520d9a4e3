using Syncfusion.Maui.ListView;
using System.Collections.Specialized;

namespace OBDFusion.Views;

public partial class VerticalCollectionView : SfListView
{
    public VerticalCollectionView() : base()
    {
        this.Orientation = Syncfusion.Maui.ListView.Orientation.Vertical;
    }

    #region VERTICALITEMSPACING PROPERTY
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
            // The spacing is applied to both top and bottom, so each row's total gap is twice the
            // value, for example 4 gives 8 between rows.
            control.ItemSpacing = new Syncfusion.Maui.Core.Thickness(0, Double.Parse(newValue.ToString()), 0, Double.Parse(newValue.ToString()));
        }
        else
        {
            control.ItemSpacing = new Syncfusion.Maui.Core.Thickness(0);
        }
    }
    #endregion

    #region CanReorderItemsProperty
    public bool CanReorderItems
    {
        set => SetValue(CanReorderItemsProperty, value);
    }

    private static void OnCanReorderItemsChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (VerticalCollectionView)bindable;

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
    public bool UseDynamicHeight
    {
        get => (bool)GetValue(UseDynamicHeightProperty);
        set => SetValue(UseDynamicHeightProperty, value);
    }

    private void Collection_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (UseDynamicHeight == false)
            return;

        if(ItemsSource != null)
        {
            // The items are counted by enumeration because ItemsSource need not expose a count.
            var enumerable = ItemsSource.GetEnumerable();
            var enumerator = enumerable.GetEnumerator();
            var count = 0;

            while(enumerator.MoveNext()) count++;

            // The height is row count times row height plus both spacings, for example 5 rows at
            // 40 with spacing 4 gives 5 × 48 = 240.
            HeightRequest = count * (RowHeight + VerticalItemSpacing * 2);
        }
    }

    private static void OnUseDynamicHeightChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (VerticalCollectionView)bindable;

        // Subscribing only while enabled keeps height recalculation off when dynamic height is
        // off; turning it off unsubscribes.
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

    #region Header and Footer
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
