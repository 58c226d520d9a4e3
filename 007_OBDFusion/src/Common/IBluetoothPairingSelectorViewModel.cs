/*
 * Declares what a Bluetooth pairing selector view model offers its view: an observable list of
 * single-option device items and two asynchronous commands, one to pair and one to cancel.
 */
namespace OBDFusion.Common;

using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

public interface IBluetoothPairingSelectorViewModel
{
    /// <summary>
    /// Observable so that adding or removing items updates the bound list view.
    /// </summary>
    ObservableCollection<SingleOptionItem> Devices 
    { 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
    }

    IAsyncRelayCommand PairCommand 
    { 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
    }

    IAsyncRelayCommand CancelCommand 
    { 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
    }
}
