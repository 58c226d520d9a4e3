using Microsoft.Maui.Controls;

namespace OBDFusion.Views
{
    public partial class DragIndicator : Image
    {
        public DragIndicator() : base()
        {
            
        }

        /// <summary>
        /// A write-only bindable link to the list this indicator belongs to.
        /// </summary>
        public object ListView
        {
            set => SetValue(ListViewProperty, value);
        }
    }
}
