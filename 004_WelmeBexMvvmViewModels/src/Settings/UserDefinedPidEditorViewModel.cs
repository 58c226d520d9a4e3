using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

using CommunityToolkit.Mvvm.Input;

using Microsoft.Maui.Controls;

using WelmeBex.AppCore.Interfaces;
using WelmeBex.Core;
using WelmeBex.Core.Extensions;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Expressions;
using WelmeBex.Utilities;
using WelmeBex.AppCore.Services;
using WelmeBex.Resources.LocalizedStrings;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.Core.Views.Primitives;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.Mvvm.Core.Primitives;
using System.ComponentModel;
using WelmeBex.Core.Views;

namespace WelmeBex.Mvvm.ViewModels.Settings
{
    public partial class UserDefinedPidEditorViewModel : ObservableValidatorViewModel, ICloseableAsync
        {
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
            /// OK stays enabled only while no property has a validation error.
            /// </summary>
            private bool CanExecuteOk => !HasErrors;

            private bool IsCanceled { set => isCanceled = value; }

            private bool IsNewPid { set => isNewPid = value; }

            private AdvancedUserPID? ExistingPid { set => existingPid = value; }

            public string Name
            {
                set => SetProperty(name, value, old => name = value);
            }

            public string Description
            {
                set => SetProperty(description, value, old => description = value);
            }

            public string Category
            {
                set => SetProperty(category, value, old => category = value);
            }

            public string Manufacturer
            {
                set => SetProperty(manufacturer, value, old => manufacturer = value);
            }

            /// <summary>
            /// A new identifier is generated once per view model instance and is not taken from the
            /// loaded parameter.
            /// </summary>
            public string Id { get; } = AdvancedUserPID.UniqueId();

            public string MetricUnits
            {
                set => SetProperty(metricUnits, value, old => metricUnits = value);
            }

            public string EnglishUnits
            {
                set => SetProperty(englishUnits, value, old => englishUnits = value);
            }

            public string MetricToEnglishScaleFactor
            {
                set => SetProperty(metricToEnglishScaleFactor, value, old => metricToEnglishScaleFactor = value);
            }

            public string MetricToEnglishOffset
            {
                set => SetProperty(metricToEnglishOffset, value, old => metricToEnglishOffset = value);
            }

            public string MinValue
            {
                set => SetProperty(minValue, value, old => minValue = value);
            }

            public string MaxValue
            {
                set => SetProperty(maxValue, value, old => maxValue = value);
            }

            public string NumberOfDecimalPlaces
            {
                set => SetProperty(numberOfDecimalPlaces, value, old => numberOfDecimalPlaces = value);
            }

            public string Header
            {
                set => SetProperty(header, value, old => header = value);
            }

            public string CANExtendedAddress
            {
                set => SetProperty(canExtendedAddress, value, old => canExtendedAddress = value);
            }

            public string EcuResponseAddressCAN
            {
                set => SetProperty(ecuResponseAddressCAN, value, old => ecuResponseAddressCAN = value);
            }

            public string OBDMode
            {
                set => SetProperty(obdMode, value, old => obdMode = value);
            }

            public string PIDNumber
            {
                set => SetProperty(pidNumber, value, old => pidNumber = value);
            }

            public UpdatePriority Priority
            {
                set => SetProperty(priority, value, old => priority = value);
            }

            public string Equation
            {
                // The field is assigned before validation so the stored text and the validity
                // flags describe the same equation; validation runs on every accepted keystroke.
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
                set => SetProperty(startCommands, value, old => startCommands = value);
            }

            public string StopCommands
            {
                set => SetProperty(stopCommands, value, old => stopCommands = value);
            }

            public bool IsOBDModeNotReadOnly
            {
                get => isOBDModeNotReadOnly;
                private set => SetProperty(ref isOBDModeNotReadOnly, value);
            }

            /// <summary>
            /// Updates both the validity flag and its message together so the view never shows a
            /// stale message beside a new state.
            /// </summary>
            private void CheckEquationValidity(string obdEquation)
            {
                // The checker may return a null message for a valid equation; it is turned into an
                // empty string so the bound error label never receives null.
                IsEquationValid = OBDFormula.IsValid(obdEquation, out var invalidEquationErrorMessage);
                InvalidEquationErrorMessage = invalidEquationErrorMessage ?? "";
            }

            public bool CanTestPid { get; }

        public UserDefinedPidEditorViewModel(ScanTool scanTool, INavigationService navigationService, IDialogService dialogService, IErrorService errorService)
        {
            this.scanTool = scanTool;
            this.navigationService = navigationService;
            this.dialogService = dialogService;
            this.errorService = errorService;

            // Any change in validation errors must re-query the OK command, because its enabled
            // state comes from HasErrors and is not otherwise refreshed.
            ErrorsChanged += OnErrorsChanged;
        }

        /// <summary>
        /// Loads a parameter into the editor; isNewPid tells whether it is being created or an
        /// existing one is edited.
        /// </summary>
        public void SetPid(AdvancedUserPID pid, bool isNewPid)
        {
            Name = pid.Name;
            Description = pid.Description;
            Category = pid.Category;
            Manufacturer = pid.Manufacturer;
            MetricUnits = pid.MetricUnits;
            EnglishUnits = pid.EnglishUnits;
            // Numeric values are turned into text because every editable field is a string; they
            // are parsed back only when the parameter is saved.
            MetricToEnglishScaleFactor = pid.MetricToEnglishScaleFactor.ToString();
            MetricToEnglishOffset = pid.MetricToEnglishOffset.ToString();
            MinValue = pid.MinValue.ToString();
            MaxValue = pid.MaxValue.ToString();
            NumberOfDecimalPlaces = pid.NumberOfDecimalPlaces.ToString();
            Header = pid.Header;
            CANExtendedAddress = pid.EcuHeader.ToString();
            // Addresses, mode and number are shown as two-digit uppercase hex, for example 0x7
            // becomes "07" and 0xA1 becomes "A1".
            EcuResponseAddressCAN = pid.EcuAddressToMonitor.Footer.ToString("X2");
            OBDMode = pid.ModeByte.ToString("X2");
            PIDNumber = pid.PIDByte.ToString("X2");
            Equation = pid.OBDEquation;
            Priority = pid.Priority;

            // Command lists are joined with "; " into one editable line; an empty list gives an
            // empty string.
            StartCommands = string.Join("; ", pid.ParameterInitCodes);
            StopCommands = string.Join("; ", pid.StopMonitoringCodes);

            // Forces the equation to count as valid after loading, overriding whatever the
            // Equation setter just computed, so a saved parameter opens without an error shown.
            IsEquationValid = true;

            // Edit-session state is set last, after every field has been filled from the
            // parameter.
            IsCanceled = false;
            IsNewPid = isNewPid;
            ExistingPid = pid;
        }

        /// <summary>
        /// Clears the session state when the screen leaves so the next SetPid call starts fresh and
        /// no reference to the previous parameter is kept.
        /// </summary>
        public void Unloaded()
        {
            IsCanceled = false;
            IsNewPid = false;
            ExistingPid = null;
        }

        /// <summary>
        /// Resets only the cancel flag, keeping the loaded parameter and the new-or-existing choice
        /// for a screen that will be shown again.
        /// </summary>
        public void SetWillDisplayAgain() => IsCanceled = false;

        private void OnErrorsChanged(object? sender, DataErrorsChangedEventArgs args)
        {
            OKCommand.NotifyCanExecuteChanged();
        }
    }
}
