using OBDFusion.Services;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Pages.Common;

public partial class BluetoothLEDeviceSelectorPage : ContentPage
{
    #region Constructor

    /// <summary>
    /// Page that lists Bluetooth LE adapters and, when one is picked, applies it to the view
    /// model's configuration.
    /// </summary>
    public BluetoothLEDeviceSelectorPage(BluetoothLEDeviceSelectorViewModel viewModel, INavigationService navigationService)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        _ = navigationService ?? throw new ArgumentNullException(nameof(navigationService));

        BindingContext = viewModel;

    }

    #endregion

    #region Lifecycle Methods

    protected override void OnAppearing()
    {
        base.OnAppearing();

        ((BluetoothLEDeviceSelectorViewModel)BindingContext).IsVisible = true;
        ((BluetoothLEDeviceSelectorViewModel)BindingContext).IsEnabled = true;

        // The handler is added again on each appearance, so after repeated appearances one
        // selection change runs the handler more than once.
        DeviceList.SelectionChanged += DeviceList_SelectionChanged;
    }

    #endregion

    #region Event Methods

    /// <summary>
    /// Disables and hides the view model's content, marks only the added items as selected, then
    /// applies the first added device as the connection target.
    /// </summary>
    private async void DeviceList_SelectionChanged(object sender, Syncfusion.Maui.ListView.ItemSelectionChangedEventArgs e)
    {
        ((BluetoothLEDeviceSelectorViewModel)BindingContext).IsVisible = false;
        ((BluetoothLEDeviceSelectorViewModel)BindingContext).IsEnabled = false;

        var ViewModel = (BluetoothLEDeviceSelectorViewModel)BindingContext;

        var NetworkService = FusionServiceProvider.GetRequiredService<IOBDFusionCommunicationService>();

        LoadingView? LoadingView = null;
        try
        {
            // The loading view is hidden in finally, so it disappears whether applying succeeds or
            // throws.
            LoadingView = LoadingView.Show("Connecting to OBD2 Device...");

            if (ViewModel.BluetoothLEDeviceOptionItemCollection is not null)
            {
                // Clears every item first so the selected flag matches only the items added in
                // this change.
                foreach (var P in ViewModel.BluetoothLEDeviceOptionItemCollection)
                {
                    P.IsSelected = false;
                }
                if (e.AddedItems is not null)
                {
                    foreach (var A in e.AddedItems)
                    {
                        ((BluetoothLEDeviceOptionItem)A).IsSelected = true;
                    }
                }
            }

            // ConfigureAwait(false) means the code after this may run off the UI thread.
            await Task.Delay(500).ConfigureAwait(false);

            if (e is not null && e.AddedItems is not null)
            {
                foreach (var A in e.AddedItems)
                {
                    var Network = A as BluetoothLEDeviceOptionItem;
                    // Only the first added item is used; the break stops the loop, so with several
                    // added items the rest are ignored.
                    ViewModel.Configuration.CommunicationInformation1 = Network.DeviceID;
                    ViewModel.Configuration.CommunicationInformation2 = Network.Name;
                    break;
                }
            }

            // Any failure here or above goes to the error service with the
            // "NetworkSelector.Select" category and is shown to the user.
            await NetworkService!.ApplyConfigurationAsync(ViewModel.Configuration).ConfigureAwait(false);
        }
        catch (Exception Ex)
        {
            await ViewModel.ErrorService!.HandleErrorAsync(Ex, ShowToUser: true, Category: "NetworkSelector.Select").ConfigureAwait(false);
        }
        finally
        {
            if (LoadingView is not null)
                LoadingView.Hide();
        }
    }

    #endregion
}
