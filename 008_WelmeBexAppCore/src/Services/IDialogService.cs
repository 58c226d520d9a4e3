using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Core.Graphics;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Interface responsible for displaying alert dialogs to the user.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Indicates that a dialog is being displayed over the app screens.
        /// </summary>
        bool IsPresentingDialog { get; }
        /// <summary>
        /// Indicates that the app is in a state that can show a dialog or alert.
        /// </summary>
        bool IsInPresentableState { get; }

        /// <summary>
        /// Displays an alert dialog with an "OK" button.
        /// </summary>
        Task DisplayOKAlert(string title, string message, AlertPriority priority = AlertPriority.Normal);
        /// <summary>
        /// Displays an alert dialog with no buttons. The user cannot dismiss the dialog.
        /// </summary>
        Task DisplayCancelAlert(string title, string message);
        /// <summary>
        /// Displays an alert dialog with a button that executes an optional callback when the user dismisses the dialog.
        /// </summary>
        /// <param name="canceledAction">An optional callback that's executed when the user cancels the alert dialog.</param>
        Task<ICloseableMessageDialog> DisplayCancelableAlert(string title, string message, Action canceledAction);
        /// <summary>
        /// Displays an alert with an "OK" and "Cancel" button, and returns the user's choice.
        /// </summary>
        Task<bool> DisplayOKCancelAlert(string title, string message);
        /// <summary>
        /// Displays an alert with a "Yes" and "No" button, and returns the user's choice.
        /// </summary>
        Task<bool> DisplayYesNoAlert(string title, string message, AlertPriority priority = AlertPriority.Normal);
        /// <summary>
        /// Displays an alert with some button that toggle some boolean value.
        /// </summary>
        /// <returns>The user's option.</returns>
        Task<bool> DisplayTwoButtonAlert(string title, string message, string positiveButtonText, string negativeButtonText, AlertPriority priority = AlertPriority.Normal);
        /// <summary>
        /// Displays an alert that is used to disconnect from the current open connection.
        /// </summary>
        /// <param name="doNotDisconnectButtonText">The text on the button to cancel the disconnect action.</param>
        Task DisplayDisconnectAlert(string title, string message, string doNotDisconnectButtonText);
        /// <summary>
        /// Displays an alert with a standard communications error in a consistent manner.
        /// </summary>
        /// <param name="errorMessage">The error message that will be appended to the error message.</param>
        Task DisplayCommunicationErrorAlert(string errorMessage);
        /// <summary>
        /// Displays an alert box with three option buttons.
        /// </summary>
        Task<ThreeButtonAlertResult> DisplayThreeButtonAlert(string title, string message, string positiveButtonText, string negativeButtonText, string neutralButtonText);

        /// <summary>
        /// Displays an indeterminate progress dialog that is used while establishing a
        /// connection.
        /// </summary>
        Task DisplayConnectionProgressDialog();
        /// <summary>
        /// Closes the connection progress dialog.
        /// </summary>
        Task CloseConnectionProgressDialogAsync();
        /// <summary>
        /// Displays an indeterminate progress dialog with the specified status message.
        /// </summary>
        Task<IProgressView> DisplayProgressDialog(string statusMessage);
        /// <summary>
        /// Displays a determinate progress dialog.
        /// </summary>
        /// <param name="cancellationTokenSource">A token source that cancels a progress dialog when it's canceled by the end user.</param>
        Task<IProgressBarView> DisplayProgressBarDialog(string title, string statusMessage, System.Threading.CancellationTokenSource cancellationTokenSource = null);
        /// <summary>
        /// Displays an alert used to select a single option.
        /// </summary>
        Task<SingleOptionItem> DisplaySingleOptionSelector(string title, IEnumerable<SingleOptionItem> options, SingleOptionSelectorDialogOptions dialogOptions = null);
        /// <summary>
        /// Displays an alert used to select one or more options.
        /// </summary>
        Task<MultipleOptionItem[]> DisplayMultipleOptionSelector<T>(string title, IList<T> options, MultipleOptionSelectorDialogOptions dialogOptions = null) where T : MultipleOptionItem;
        /// <summary>
        /// Displays an action sheet.
        /// </summary>
        Task<ActionSheetResult> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons);
        /// <summary>
        /// Displays an action sheet with a message; the text of the button chosen, cancel's when none is.
        /// </summary>
        Task<string> DisplayActionSheetAsync(string title, string? message, string cancel, params string[] buttons);
        /// <summary>
        /// Displays an action sheet of the options; the chosen option's result, or Cancelled.
        /// </summary>
        async Task<OperationResult> ActionSheet(string title, string description, IList<ActionSheetOption> options)
        {
            var result = await DisplayActionSheet(title, "Cancel", null, options.Select(option => option.Text).ToArray());
            return options.FirstOrDefault(option => !result.SelectedCancel && option.Text == result.SelectedValue)?.Result ?? OperationResult.Cancelled;
        }
        /// <summary>
        /// Displays a menu of the items that <paramref name="visibleFlags"/> shows (every item for
        /// AlwaysVisible) and that are available; the item chosen runs its command.
        /// </summary>
        async Task DisplayMenuAsync(string title, WelmeBexMenuItem[] items, WelmeBexVisualFlags visibleFlags)
        {
            var offered = items.Where(item => item.IsAvailable && (visibleFlags.HasFlag(WelmeBexVisualFlags.AlwaysVisible) || (item.Visual & visibleFlags) != 0)).ToArray();
            var result = await DisplayActionSheet(title, "Cancel", null, offered.Select(item => item.Text).ToArray());
            if (!result.SelectedCancel && result.SelectedButtonIndex >= 0 && offered[result.SelectedButtonIndex].Command.CanExecute(null))
                await offered[result.SelectedButtonIndex].Command.ExecuteAsync(null);
        }
        /// <summary>
        /// Asks for the options of a CSV log's conversion to a data log; null when dismissed.
        /// </summary>
        async Task<Utilities.Logging.Data.DataLogFileConverterOptions> PromptUserForDataLogFileConverterOptionsAsync()
        {
            var name = await DisplayPromptAsync(Resources.Resx.Strings.Dialog_Alert_DataLogFileConverterOptions_Title, Resources.Resx.Strings.Dialog_Alert_DataLogFileConverterOptions_Message);
            return name is null ? null : new Utilities.Logging.Data.DataLogFileConverterOptions(name.Trim());
        }
        /// <summary>
        /// Shows the view model's view, until the view model asks to close it.
        /// </summary>
        Task ShowViewAsync(ICloseableAsync viewModel, bool isModal);
        /// <summary>
        /// Displays an alert with a prompt that takes a string value.
        /// </summary>
        Task<string> DisplayPromptAsync(string title, string message, string initialValue = null);
        /// <summary>
        /// Displays a toast message.
        /// </summary>
        Task DisplayToast(string message);

        /// <summary>
        /// Presents one of the app's dialogs: its action runs when the user continues and the
        /// dialog allows it.
        /// </summary>
        void PresentDialog(WelmeBex.Dashboards.Designer.WelmeBexDialogViewModel dialog);

        /// <summary>
        /// Closes the dialog presented.
        /// </summary>
        void DismissDialog();
        /// <summary>
        /// Displays a snackbar to the user when supported. Otherwise displays a toast message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="duration">The optional duration value.</param>
        Task DisplaySnackbar(string message, TimeSpan? duration = null);
        /// <summary>
        /// Displays a network selector that shows the user all detected OBD2 enhanced PID modules from discovery.
        /// </summary>
        Task<EnhancedNetworkSelectionResult> DisplayEnhancedNetworkSelectorAsync(Utilities.VehicleManagement.Vehicle vehicle, EnhancedDiagnostic diagnostic);
        /// <summary>
        /// Displays a file sharing dialog.
        /// </summary>
        Task DisplayFileShareDialog(string title, string filePath);
        /// <summary>
        /// Displays a file picker that selects a single file.
        /// </summary>
        Task<IFileResult> DisplaySingleFilePicker(string title, PickerFileType fileType);
        /// <summary>
        /// Displays a loggable item selector dialog.
        /// </summary>
        /// <param name="isSingleSelection">If true, the user can only select one item; otherwise they can select multiple items.</param>
        /// <param name="options">Optional options to configure the selector.</param>
        /// <param name="isItemSelected">An optional function to determine if each item is selected.</param>
        /// <returns>The user's logged item selection.</returns>
        Task<ILoggableItemSelectionResult> DisplayLoggableItemSelector(bool isSingleSelection, LoggableItemSelectionOptions options, Func<LoggableItem, bool> isItemSelected);
        /// <summary>
        /// Displays the color selection wheel for the user to pick a color.
        /// </summary>
        /// <returns>The user's selected color or <c>Null</c> if the user cancels.</returns>
        Task<Color?> DisplayColorPicker(Color initialColor);
        /// <summary>
        /// Displays the Bluetooth pairing UI, and returns true if the user tapped the Pair button; otherwise false.
        /// </summary>
        /// <returns>True if the user picked a device to pair with, otherwise false.</returns>
        Task<bool> DisplayBluetoothPairingSelectorAsync();
        /// <summary>
        /// Shows the BLE device chooser and returns the device the user picked.
        /// </summary>
        Task<IDiscoveredBleDevice> DisplayBluetoothLEDeviceSelectorAsync();
        /// <summary>
        /// Asks the platform to show its in-app review prompt.
        /// </summary>
        Task RequestUserReviewAsync();
        /// <summary>
        /// Opens the given address in a browser.
        /// </summary>
        Task OpenBrowserAsync(Uri uri);
        /// <summary>
        /// Opens the vehicle selector experience and returns the user's selection or null if the user cancels.
        /// </summary>
        /// <param name="vehicles">The list of vehicles the user can select from.</param>
        /// <param name="activeVehicle">The current active vehicle, which will be selected if it's in the list.</param>
        Task<Utilities.VehicleManagement.Vehicle> DisplayVehicleSelectorAsync(IList<Utilities.VehicleManagement.Vehicle> vehicles, Utilities.VehicleManagement.Vehicle activeVehicle, bool requireVehicleSelection = false);
        /// <summary>
        /// Opens the contact support information prompt and returns the information from the user.
        /// </summary>
        /// <returns>The support person's email address and customer identification code.</returns>
        Task<ContactSupportInformation> DisplayContactSupportInformationPromptAsync();
        /// <summary>
        /// Opens the trip tag selector dialog.
        /// </summary>
        /// <param name="selectedTag">An optionally selected tag to highlight in the dialog.</param>
        /// <returns>The selected trip tag.</returns>
        Task<TripTag> DisplayTripTagSelectorAsync(TripTag selectedTag = null);
        /// <summary>
        /// Displays the trip filter configuration dialog.
        /// </summary>
        Task<bool> DisplayTripFilterConfigurationAsync(TripFilter tripFilter);
        /// <summary>
        /// Displays the trip event selection dialog.
        /// </summary>
        /// <param name="allEventTypes">All enumerable trip events.</param>
        Task DisplayTripEventSelectionAsync(TripEventType[] allEventTypes, HashSet<TripEventType> eventTypesFilter);
    
        /// <summary>
        /// Where the permissions that the scan tool's adapter needs stand (Bluetooth, also in the
        /// background, for a Bluetooth adapter): true with Granted when they are granted; null when
        /// that can't be told.
        /// </summary>
        Task<(bool, ScannerPermissions)?> HandleScannerPermissionsAsync(WelmeBex.OBD2.ScanTool scanTool);

        /// <summary>
        /// Asks the user for the permissions that the scan tool's adapter needs: true with Granted
        /// once granted; null granted when the user wasn't asked.
        /// </summary>
        Task<(bool?, ScannerPermissions)> RequestScannerPermissionsAsync(INavigationService navigationService, WelmeBex.OBD2.ScanTool scanTool);

        /// <summary>
        /// Waits until the page being opened or closed is shown.
        /// </summary>
        Task WaitForPageChangeAsync();

        /// <summary>
        /// An alert with one button.
        /// </summary>
        Task DisplayAlertAsync(string title, string message, string buttonText);

        /// <summary>
        /// A choice of one option on a page of its own; null when dismissed.
        /// </summary>
        Task<SingleOptionItem> DisplayPromptSingleOptionSinglePageAsync(string title, SingleOptionItem[] options);

        /// <summary>
        /// A choice of any of the options on a page of its own; gives those selected.
        /// </summary>
        Task<MultipleOptionItem[]> DisplayPromptMultipleOptionSinglePageAsync(string title, bool allowSelectAll, bool allowCancel, MultipleOptionItem[] options);

        /// <summary>
        /// A progress view that stays until it is dismissed.
        /// </summary>
        Task<IProgressTaskView> DisplayProgressAsync(bool showTask = false, bool autoDismiss = true, string title = null, int maxProgress = 1);

        /// <summary>
        /// A text prompt: gives the text entered, or, when cancelled and onPreCancel is given, a
        /// <see cref="CancelInputActionResult" /> with onPreCancel's result and, as its value,
        /// what onCancelActionInOtherThread gives.
        /// </summary>
        Task<object> DisplayPromptStringAsync(string message, string acceptText, string cancelText, string initialValue, string cancelButtonTitle = null,
            Func<object, Task<CancelActionResult>> onPreCancel = null, Func<object, object> onCancelActionInOtherThread = null);
}
}
