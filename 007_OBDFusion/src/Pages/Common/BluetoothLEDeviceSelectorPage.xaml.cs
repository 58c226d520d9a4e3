using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Settings;

namespace OBDFusion.Pages.Common;

public partial class BluetoothLEDeviceSelectorPage : ContentPage
{
    #region Constructor

    /// <summary>
    /// Page that lists Bluetooth LE adapters and, when one is picked, hands it back as the view
    /// model's selection.
    /// </summary>
    public BluetoothLEDeviceSelectorPage(BluetoothLEDeviceSelectorViewModel viewModel, INavigationService navigationService, IErrorService errorService)
    {
        this.errorService = errorService;
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        _ = navigationService ?? throw new ArgumentNullException(nameof(navigationService));

        BindingContext = viewModel;
        _ = viewModel.OnSubscribedAsync();
    }

    private readonly IErrorService errorService;

    #endregion

    #region Lifecycle Methods

    protected override void OnAppearing()
    {
        base.OnAppearing();

        Content.IsVisible = true;
        Content.IsEnabled = true;

        // The handler is removed before it is added, so repeated appearances keep a single
        // subscription and one selection change runs the handler once.
        DeviceList.SelectionChanged -= DeviceList_SelectionChanged;
        DeviceList.SelectionChanged += DeviceList_SelectionChanged;
    }

    #endregion

    #region Event Methods

    /// <summary>
    /// Disables and hides the page's content, marks only the added items as selected, then
    /// hands the first added device back as the selection.
    /// </summary>
    private async void DeviceList_SelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        Content.IsVisible = false;
        Content.IsEnabled = false;

        var ViewModel = (BluetoothLEDeviceSelectorViewModel)BindingContext;

        try
        {
            if (ViewModel.Devices is not null)
            {
                // Clears every item first so the selected flag matches only the items added in
                // this change.
                foreach (var P in ViewModel.Devices)
                {
                    P.IsSelected = false;
                }
                if (e.CurrentSelection is not null)
                {
                    foreach (var A in e.CurrentSelection)
                    {
                        ((BluetoothLEDeviceOptionItem)A).IsSelected = true;
                    }
                }
            }

            // ConfigureAwait(false) means the code after this may run off the UI thread.
            await Task.Delay(500).ConfigureAwait(false);

            if (e is not null && e.CurrentSelection is not null)
            {
                foreach (var A in e.CurrentSelection)
                {
                    var Network = A as BluetoothLEDeviceOptionItem;
                    // Only the first added item is used; the break stops the loop, so with several
                    // added items the rest are ignored.
                    ViewModel.SelectedItem = Network;
                    break;
                }
            }

            // Any failure here or above goes to the error service with the
            // "NetworkSelector.Select" category and is shown to the user.
            await ViewModel.OKCommand.ExecuteAsync(null).ConfigureAwait(false);
        }
        catch (Exception Ex)
        {
            await errorService.ShowError(Ex, "NetworkSelector.Select").ConfigureAwait(false);
        }
    }

    #endregion
}
