/*
 * An image that holds a list view object in a set-only bindable property; the property has no
 * change callback.
 */
using Microsoft.Maui.Controls;

namespace OBDFusion.Views
{
    public partial class DragIndicator : Image
    {
        public DragIndicator() : base()
        {
            
        }

        public static readonly BindableProperty ListViewProperty = BindableProperty.Create(nameof(ListView), typeof(object), typeof(DragIndicator));

        public object ListView
        {
            set => SetValue(ListViewProperty, value);
        }
    }
}
