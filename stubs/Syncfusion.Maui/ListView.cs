// Stands in for Syncfusion.Maui.ListView's SfListView (package not served here): MAUI's own
// collection view, with the selection colours, orientation, item spacing and reorder mode the views set
// and the item size change the pages follow.
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView
{
    public class SfListView : CollectionView
    {
        public Color? SelectionBackground { get; set; }

        public Color? SelectionForeground { get; set; }

        private Size itemSize;

        /// <summary>
        /// Raised when the list's items get another size; here the items are as wide as the list.
        /// </summary>
        public event EventHandler<ItemSizeChangedEventArgs>? ItemSizeChanged;

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            var oldSize = itemSize;
            itemSize = new Size(width, height);
            if (oldSize != itemSize)
            {
                ItemSizeChanged?.Invoke(this, new ItemSizeChangedEventArgs(oldSize, itemSize));
            }
        }

        public Orientation Orientation
        {
            get => ItemsLayout is LinearItemsLayout { Orientation: ItemsLayoutOrientation.Horizontal } ? Orientation.Horizontal : Orientation.Vertical;
            set => ItemsLayout = value == Orientation.Horizontal ? LinearItemsLayout.Horizontal : LinearItemsLayout.Vertical;
        }

        /// <summary>
        /// The space around each item; MAUI's linear layout takes the vertical space between items.
        /// </summary>
        public Core.Thickness ItemSpacing
        {
            get => itemSpacing;
            set
            {
                itemSpacing = value;
                ItemsLayout = new LinearItemsLayout(ItemsLayout is LinearItemsLayout linear ? linear.Orientation : ItemsLayoutOrientation.Vertical)
                {
                    ItemSpacing = value.Top + value.Bottom
                };
            }
        }

        private Core.Thickness itemSpacing;

        public ReorderMode ReorderMode
        {
            get => CanReorderItems ? ReorderMode.Slide : ReorderMode.None;
            set => CanReorderItems = value != ReorderMode.None;
        }
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    public enum ReorderMode
    {
        None,
        Slide
    }

    public class ItemSizeChangedEventArgs(Size oldSize, Size newSize) : EventArgs
    {
        public Size OldSize { get; } = oldSize;

        public Size NewSize { get; } = newSize;
    }
}

namespace Syncfusion.Maui.Core
{
    public readonly record struct Thickness(double Left, double Top, double Right, double Bottom)
    {
        public Thickness(double uniform) : this(uniform, uniform, uniform, uniform)
        {
        }
    }
}
