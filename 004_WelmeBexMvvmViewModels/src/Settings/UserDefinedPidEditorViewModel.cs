/*
 * Edits one user-defined OBD2 parameter through text properties that a view binds to. SetPid
 * copies a parameter's values into the fields as text. The OK command parses them back into a new
 * AdvancedUserPID stored in ExistingPid, while Cancel only marks the editor as canceled. Both
 * commands end by raising CloseRequested, so the host reads IsCanceled and ExistingPid after the
 * close. The equation is checked on every change, validation errors reported through ErrorsChanged
 * decide whether OK can run, and Unloaded and SetWillDisplayAgain reset the shared state between
 * displays.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Interfaces;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using AppResources = WelmeBex.Resources.AppResources;
using System.ComponentModel;

namespace WelmeBex.Mvvm.ViewModels.Settings
{
    public partial class UserDefinedPidEditorViewModel : ObservableValidatorViewModel, ICloseableAsync
        {
            /// <summary>
            /// Raised by CloseAsync after a successful OK or after Cancel, and handlers see
            /// IsCanceled already set for that outcome.
            /// </summary>
            public event AsyncEventHandler? CloseRequested;

            private readonly ScanTool scanTool;
            private readonly INavigationService navigationService;
            private readonly IDialogService dialogService;
            private readonly IErrorService errorService;

            private TaskCompletionSource<bool>? taskCompletionSource;

            private bool isCanceled;
            private bool isNewPid;
            private AdvancedUserPID? existingPid;

            private string? name;
            private string? description;
            private string? category;
            private string? manufacturer;
            private string? metricUnits;
            private string? englishUnits;
            private string? metricToEnglishScaleFactor;
            private string? metricToEnglishOffset;
            private string? minValue;
            private string? maxValue;
            private string? numberOfDecimalPlaces;
            private string? header;
            private string? canExtendedAddress;
            private string? ecuResponseAddressCAN;
            private string? obdMode;
            private string? pidNumber;
            private UpdatePriority priority;
            private string? equation;
            private bool isEquationValid;
            private string invalidEquationErrorMessage = "";
            private string? startCommands;
            private string? stopCommands;
            private bool isOBDModeNotReadOnly;

            /// <summary>
            /// Re-read by the generated OKCommand each time ErrorsChanged fires, because
            /// OnErrorsChanged calls NotifyCanExecuteChanged.
            /// </summary>
            private bool CanExecuteOk => !HasErrors;

            /// <summary>
            /// True only after CancelAsync, and SetPid, a successful OK, Unloaded and
            /// SetWillDisplayAgain each clear it.
            /// </summary>
            public bool IsCanceled { get => isCanceled; private set => isCanceled = value; }

            public bool IsNewPid { get => isNewPid; private set => isNewPid = value; }

            /// <summary>
            /// The parameter loaded by SetPid, and after OK the one built from the fields.
            /// </summary>
            public AdvancedUserPID? ExistingPid { get => existingPid; private set => existingPid = value; }

            /// <summary>
            /// Each text property uses the toolkit SetProperty overload that compares the old and
            /// new values with the default equality comparer. Only when they differ does it run the
            /// callback, which stores the captured value, and raise the change notifications; the
            /// callback's own parameter is unused.
            /// </summary>
            public string Name
            {
                get => name;
                set => SetProperty(name, value, old => name = value);
            }

            public string Description
            {
                get => description;
                set => SetProperty(description, value, old => description = value);
            }

            public string Category
            {
                get => category;
                set => SetProperty(category, value, old => category = value);
            }

            public string Manufacturer
            {
                get => manufacturer;
                set => SetProperty(manufacturer, value, old => manufacturer = value);
            }

            /// <summary>
            /// Built once per view model as the type name followed by the 32 hex digits of a new
            /// Guid without hyphens, and passed to the parameter that OK builds as its UniqueId.
            /// </summary>
            public string Id { get; } = nameof(AdvancedUserPID) + Guid.NewGuid().ToString("N");

            public string MetricUnits
            {
                get => metricUnits;
                set => SetProperty(metricUnits, value, old => metricUnits = value);
            }

            public string EnglishUnits
            {
                get => englishUnits;
                set => SetProperty(englishUnits, value, old => englishUnits = value);
            }

            public string MetricToEnglishScaleFactor
            {
                get => metricToEnglishScaleFactor;
                set => SetProperty(metricToEnglishScaleFactor, value, old => metricToEnglishScaleFactor = value);
            }

            public string MetricToEnglishOffset
            {
                get => metricToEnglishOffset;
                set => SetProperty(metricToEnglishOffset, value, old => metricToEnglishOffset = value);
            }

            public string MinValue
            {
                get => minValue;
                set => SetProperty(minValue, value, old => minValue = value);
            }

            public string MaxValue
            {
                get => maxValue;
                set => SetProperty(maxValue, value, old => maxValue = value);
            }

            public string NumberOfDecimalPlaces
            {
                get => numberOfDecimalPlaces;
                set => SetProperty(numberOfDecimalPlaces, value, old => numberOfDecimalPlaces = value);
            }

            public string Header
            {
                get => header;
                set => SetProperty(header, value, old => header = value);
            }

            public string CANExtendedAddress
            {
                get => canExtendedAddress;
                set => SetProperty(canExtendedAddress, value, old => canExtendedAddress = value);
            }

            public string EcuResponseAddressCAN
            {
                get => ecuResponseAddressCAN;
                set => SetProperty(ecuResponseAddressCAN, value, old => ecuResponseAddressCAN = value);
            }

            public string OBDMode
            {
                get => obdMode;
                set => SetProperty(obdMode, value, old => obdMode = value);
            }

            public string PIDNumber
            {
                get => pidNumber;
                set => SetProperty(pidNumber, value, old => pidNumber = value);
            }

            public UpdatePriority Priority
            {
                get => priority;
                set => SetProperty(priority, value, old => priority = value);
            }

            /// <summary>
            /// Storing a different equation also re-runs the formula check, so IsEquationValid and
            /// its message follow each edit; setting the same text again skips the check.
            /// </summary>
            public string Equation
            {
                get => equation;
                set => SetProperty(equation, value, old =>
                {
                    equation = value;
                    CheckEquationValidity(equation);
                });
            }

            public bool IsEquationValid
            {
                get => isEquationValid;
                private set => SetProperty(ref isEquationValid, value);
            }

            public string InvalidEquationErrorMessage
            {
                get => invalidEquationErrorMessage;
                private set => SetProperty(ref invalidEquationErrorMessage, value);
            }

            public string StartCommands
            {
                get => startCommands;
                set => SetProperty(startCommands, value, old => startCommands = value);
            }

            public string StopCommands
            {
                get => stopCommands;
                set => SetProperty(stopCommands, value, old => stopCommands = value);
            }

            /// <summary>
            /// Set by SetPid to the inverse of the parameter's read-only mode flag.
            /// </summary>
            public bool IsOBDModeNotReadOnly
            {
                get => isOBDModeNotReadOnly;
                private set => SetProperty(ref isOBDModeNotReadOnly, value);
            }

            /// <summary>
            /// A null message from OBDFormula.IsValid becomes an empty string, so the bound message
            /// is never null.
            /// </summary>
            private void CheckEquationValidity(string obdEquation)
            {
                IsEquationValid = OBDFormula.IsValid(obdEquation, out var invalidEquationErrorMessage);
                InvalidEquationErrorMessage = invalidEquationErrorMessage ?? "";
            }

            public bool CanTestPid { get; }

        /// <summary>
        /// The editor's own commands use only dialogService, for their alerts.
        /// </summary>
        public UserDefinedPidEditorViewModel(ScanTool scanTool, INavigationService navigationService, IDialogService dialogService, IErrorService errorService)
        {
            this.scanTool = scanTool;
            this.navigationService = navigationService;
            this.dialogService = dialogService;
            this.errorService = errorService;

            // Links validation to the OK button; without this subscription OKCommand would keep
            // its first CanExecute result after errors appear or clear.
            ErrorsChanged += OnErrorsChanged;
        }

        /// <summary>
        /// Needs to run before the editor is shown, since it fills every field and records the
        /// parameter that OK replaces.
        /// </summary>
        public void SetPid(AdvancedUserPID pid, bool isNewPid)
        {
            Name = pid.Name;
            Description = pid.Description;
            Category = pid.Category;
            Manufacturer = pid.Manufacturer;
            MetricUnits = pid.UnitGroup.Metric.Name;
            EnglishUnits = pid.UnitGroup.English.Name;
            // Numbers are written with the current culture, the same culture double.Parse and
            // int.Parse use in OK, so unchanged values parse back.
            MetricToEnglishScaleFactor = pid.MetricToEnglishScaleFactor.ToString();
            MetricToEnglishOffset = pid.MetricToEnglishOffset.ToString();
            // Only the metric bounds are loaded, and OK builds its Bounds from these same two
            // fields.
            MinValue = pid.Bounds.Metric.Min.ToString();
            MaxValue = pid.Bounds.Metric.Max.ToString();
            NumberOfDecimalPlaces = pid.NumberOfDecimalPlaces.ToString();
            Header = pid.OBD2Header;
            // Addresses are shown as two-digit uppercase hex, for example 0x7 becomes "07" and
            // 0xA1 becomes "A1"; the mode and number are kept as the hex text they were given in.
            CANExtendedAddress = pid.CANExtendedAddress.ToString("X2");
            EcuResponseAddressCAN = pid.EcuResponseAddressCAN.ToString("X2");
            OBDMode = pid.OBD2Mode;
            PIDNumber = pid.PIDRequestNumber;
            // Setting Equation runs the validity check through its setter.
            Equation = pid.Formula.Equation;
            Priority = pid.Priority;
            IsOBDModeNotReadOnly = !pid.IsOBD2ModeReadOnly;

            // Overrides whatever that check produced, so a loaded equation counts as valid until
            // the user changes it to a different text.
            IsEquationValid = true;

            IsCanceled = false;
            IsNewPid = isNewPid;
            ExistingPid = pid;
        }

        /// <summary>
        /// Clears the per-display state, so no stored parameter or canceled flag carries over to
        /// the next SetPid.
        /// </summary>
        public void Unloaded()
        {
            IsCanceled = false;
            IsNewPid = false;
            ExistingPid = null;
        }

        /// <summary>
        /// Lets the host show the same editor again without a stale canceled flag, leaving the
        /// fields and ExistingPid as they are.
        /// </summary>
        public void SetWillDisplayAgain() => IsCanceled = false;

        private void OnErrorsChanged(object? sender, DataErrorsChangedEventArgs args)
        {
            OKCommand.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// A malformed equation or field is refused with its message, and the editor stays open;
        /// otherwise the parameter is built from the fields and the editor closes.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanExecuteOk))]
        private async Task OKAsync()
        {
            // The equation flag is checked first, so an invalid formula is reported with the
            // formula checker's own message rather than with a parse error.
            if (!IsEquationValid)
            {
                await dialogService.DisplayOKAlert(AppResources.InvalidEquationTitle, InvalidEquationErrorMessage);
                return;
            }

            try
            {
                // Every text field is parsed here. If any parse or the constructor throws,
                // ExistingPid keeps its previous value because the assignment never happens.
                ExistingPid = new AdvancedUserPID(name, description, category, manufacturer, header, obdMode, pidNumber, equation, metricUnits, englishUnits,
                    double.Parse(metricToEnglishScaleFactor), double.Parse(metricToEnglishOffset), new Bounds(double.Parse(minValue), double.Parse(maxValue)),
                    int.Parse(numberOfDecimalPlaces), priority, new UniqueId(Id))
                {
                    // Addresses are read as base-16 text, so "A1" gives 161, while "1FF" overflows
                    // the byte and is caught below.
                    CANExtendedAddress = Convert.ToByte(canExtendedAddress, 16),
                    EcuResponseAddressCAN = Convert.ToUInt32(ecuResponseAddressCAN, 16)
                };
            }
            catch (Exception ex) when (ex is FormatException or OverflowException or ArgumentException)
            {
                // Shows the failure under the equation title with the exception text; for example,
                // MinValue "abc" makes double.Parse throw FormatException, the alert appears and
                // the editor stays open. ArgumentException also covers a null field passed to
                // double.Parse or int.Parse.
                await dialogService.DisplayOKAlert(AppResources.InvalidEquationTitle, ex.Message);
                return;
            }

            // Cleared before closing so CloseRequested handlers treat the result as accepted.
            IsCanceled = false;
            await CloseAsync();
        }

        /// <summary>
        /// Generated as CancelCommand, with no CanExecute condition, so it stays available while
        /// the fields have errors.
        /// </summary>
        [RelayCommand]
        private async Task CancelAsync()
        {
            IsCanceled = true;
            await CloseAsync();
        }

        /// <summary>
        /// With no subscriber to CloseRequested this returns a completed task, so the commands
        /// finish without closing anything.
        /// </summary>
        public Task CloseAsync() => CloseRequested?.InvokeAsync(this) ?? Task.CompletedTask;
    }
}
