/*
 * Android page for choosing a Bluetooth device to pair. It creates its own pairing service and
 * listens both to the service's title changes and to selection changes in the single-option list.
 */
using OBDFusion.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels;

namespace OBDFusion.Platforms.Android;

public partial class BluetoothPairingSelectorPage : ContentPage
{
    public BluetoothPairingSelectorPage()
    {
        InitializeComponent();

        service = new BluetoothPairingService();

        service.TitleChanged += Service_TitleChanged;
        singleOptionList.SelectedItemChanged += SingleOptionList_SelectedItemChanged;
    }
}
