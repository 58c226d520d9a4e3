// Stands in for Syncfusion.Maui.ListView's SfListView (package not served here): MAUI's own
// collection view, with the selection colours the pages set and the item size change they follow.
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
    }

    public class ItemSizeChangedEventArgs(Size oldSize, Size newSize) : EventArgs
    {
        public Size OldSize { get; } = oldSize;

        public Size NewSize { get; } = newSize;
    }
}
