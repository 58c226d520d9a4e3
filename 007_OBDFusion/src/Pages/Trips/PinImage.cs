/*
 * An image that shows a trip map pin. Setting EventType picks an embedded icon for that trip event
 * type and assigns it to UnmanagedSource. The constructor sets the same FilterOutColor and
 * FilterToColor pair on every pin.
 */
using Microsoft.Maui.Controls;
using WelmeBex.Utilities.TripManagement;

namespace OBDFusion.Pages.Trips
{
    public partial class PinImage : Image
    {
        public PinImage() : base()
        {
            // Both colors are set once here, and nothing else in this class changes them.
            FilterOutColor = Colors.White;
            FilterToColor = Colors.Red;
        }

        public TripEventType EventType
        {
            // Set-only wrapper over EventTypeProperty; there is no getter.
            set => SetValue(EventTypeProperty, value);
        }

        private static void OnEventTypePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The cast assumes this callback is only used with PinImage instances.
            var image = (PinImage)bindable;

            // None shares the start-flag icon with TripStart. A value that has no case here leaves
            // the current source unchanged.
            switch ((TripEventType)newValue)
            {
                case TripEventType.None:
                case TripEventType.TripStart:
                    image.UnmanagedSource = FilteredUnmanagedContent.LoadFromImageResource("OBDFusion.Resources.Images.start_flag_icon.png");
                    break;

                case TripEventType.Event:
                    image.UnmanagedSource = FilteredUnmanagedContent.LoadFromImageResource("OBDFusion.Resources.Images.pin_event_icon.png");
                    break;

                case TripEventType.Note:
                    image.UnmanagedSource = FilteredUnmanagedContent.LoadFromImageResource("OBDFusion.Resources.Images.pin_note_icon.png");
                    break;

                case TripEventType.Refuel:
                    image.UnmanagedSource = FilteredUnmanagedContent.LoadFromImageResource("OBDFusion.Resources.Images.pin_gas_station_icon.png");
                    break;

                case TripEventType.TripEnd:
                    image.UnmanagedSource = FilteredUnmanagedContent.LoadFromImageResource("OBDFusion.Resources.Images.end_flag_icon.png");
                    break;

                default:
                    break;
            }
        }
    }
}
