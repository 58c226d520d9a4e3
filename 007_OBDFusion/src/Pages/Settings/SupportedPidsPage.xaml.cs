/*
 * Lists the supported items of each ECU, using the given list itself as the binding context.
 */
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using WelmeBex.Utilities.VehicleReporting;
using Syncfusion.Maui.ListView;

namespace OBDFusion.Pages.Settings;

public partial class SupportedPidsPage : ContentPage
{
    public SupportedPidsPage(List<EcuSupportedItemsViewModel> supportedSaePids)
    {
        InitializeComponent();

        // Runs after InitializeComponent, which creates the list view. Both colour keys must be
        // present in the application resources.
        lvEcuSupported.SelectionBackground = (Color)Application.Current.Resources["SelectedBackground"];
        lvEcuSupported.SelectionForeground = (Color)Application.Current.Resources["SelectedText"];
        BindingContext = supportedSaePids;
    }
}
