/*
 * Shows three advanced connection settings (fast polling mode, the Bluetooth adapter check and
 * keep alive) as a preference list. Each row reads and writes a view model property through getter
 * and setter delegates. Whenever the view model raises Refreshing, the view is told to refresh its
 * rows. The nested helper replaces a list's contents with the lines of a string.
 */
using CommunityToolkit.Mvvm.Messaging;
using OBDFusion.Pages.Common;
using OBDFusion.PageModels.Settings;
using OBDFusion.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Graphing;
using WelmeBex.Mvvm.Views;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities;
using WelmeBex.OBD2.OBD.CommunicationManagement.FastPolling;
using Syncfusion.Maui.ListView;
using SingleOptionItem = WelmeBex.Mvvm.Core.Primitives.SingleOptionItem;

namespace OBDFusion.Pages.Settings;

public class AdvancedPage : LifecycleContentPage
{
    /// <summary>
    /// A row for each of the view model's settings.
    /// </summary>
    public AdvancedPage(AdvancedViewModel viewModel, IDialogService dialogService, IErrorService errorService)
        : base(viewModel)
    {
        Title = "Advanced";
        BindingContext = viewModel;
        var view = new PreferenceView(new PreferencePage(Title,
            new EnumPreference<FastPollingMode> { Title = "Fast Polling", GetValue = () => viewModel.FastPollingMode, SetValue = mode => viewModel.FastPollingMode = mode },
            new SwitchPreference { Title = "Check For Bluetooth Adapter", GetValue = () => viewModel.CheckForBluetoothAdapterIfConnected, SetValue = value => viewModel.CheckForBluetoothAdapterIfConnected = value },
            new SwitchPreference { Title = "Keep Alive", GetValue = () => viewModel.IsKeepAliveEnabled, SetValue = value => viewModel.IsKeepAliveEnabled = value }),
            dialogService, errorService);
        // This is subscribed after the view is built because the handler uses it, and every
        // Refreshing calls RefreshPreferences on that view.
        viewModel.Refreshing += (sender, e) => view.RefreshPreferences();
        Content = view;
    }

    #region Subclasses

    private class MultilineList(List<string> initialList)
    {
        internal string Value
        {
            set
            {
                // Setting Value clears the list and refills it with the string split into lines,
                // so the list holds only the last value set; a null list turns both steps into
                // no-ops.
                initialList?.Clear();
                initialList?.AddRange(value.ToLines());
            }
        }
    }

    #endregion
}
