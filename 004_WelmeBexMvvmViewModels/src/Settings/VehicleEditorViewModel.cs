using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities.VehicleReporting;
using WelmeBex.Vehicles.Database;

namespace WelmeBex.Mvvm.ViewModels.Settings
{
    public partial class VehicleEditorViewModel : ObservableValidatorViewModel, ILifecycleResponder, IEmptyProgressView
    {
        protected readonly IVehicleManagementService vehicleManagementService;
        protected readonly ScanTool scantool;
        readonly Preferences preferences;
        readonly LoggingManager loggingManager;
        protected readonly IEnhancedDiagnosticService enhancedDiagnosticService;
        protected readonly IErrorService errorService;
        protected readonly IDialogService dialogService;
        readonly INavigationService navigationService;
        protected readonly IMainThreadService mainThreadService;
        readonly IVehicleMakeDatabaseHelper vehicleMakeDatabaseProvider;
        readonly IClipboardService clipboardService;

        private IVehicleMakeDatabase vehicleMakeDatabase;
        private VehicleChangeTracker changeTracker = new();

        private Vehicle activeVehicle;

        public VehicleEditorViewModel(
            IVehicleManagementService vehicleManagementService,
            ScanTool scantool,
            Preferences preferences,
            LoggingManager loggingManager,
            IEnhancedDiagnosticService enhancedDiagnosticService,
            IErrorService errorService,
            IDialogService dialogService,
            INavigationService navigationService,
            IMainThreadService mainThreadService,
            IVehicleMakeDatabaseHelper vehicleMakeDatabaseProvider,
            IClipboardService clipboardService)
        {
            this.vehicleManagementService = vehicleManagementService;
            this.scantool = scantool;
            this.preferences = preferences;
            this.loggingManager = loggingManager;
            this.enhancedDiagnosticService = enhancedDiagnosticService;
            this.errorService = errorService;
            this.dialogService = dialogService;
            this.navigationService = navigationService;
            this.mainThreadService = mainThreadService;
            this.vehicleMakeDatabaseProvider = vehicleMakeDatabaseProvider;
            this.clipboardService = clipboardService;
        }

        private bool hasActiveVehicle = false;
        public bool HasActiveVehicle
        {
            get => hasActiveVehicle;
            private set => SetProperty(ref hasActiveVehicle, value);
        }

        private bool canSelectMake = false;

        public bool CanSelectMake
        {
            get => canSelectMake;
            set => SetProperty(ref canSelectMake, value);
        }

        private bool canSelectModel = false;

        public bool CanSelectModel
        {
            get => canSelectModel;
            set => SetProperty(ref canSelectModel, value);
        }

        private bool canSelectOption = false;

        public bool CanSelectOption
        {
            get => canSelectOption;
            set => SetProperty(ref canSelectOption, value);
        }

        private string fuelTankCapacityLabel;
        public string FuelTankCapacityLabel
        {
            get => fuelTankCapacityLabel;
            private set
            {
                SetProperty(ref fuelTankCapacityLabel, value);
            }
        }

        private string fuelCostPerUnitLabel;

        public string FuelCostPerUnitLabel
        {
            get => fuelCostPerUnitLabel;
            private set
            {
                SetProperty(ref fuelCostPerUnitLabel, value);
            }
        }

        private string electricEnergyCostPerkWhLabel;

        public string ElectricEnergyCostPerkWhLabel
        {
            get => electricEnergyCostPerkWhLabel;
            private set
            {
                SetProperty(ref electricEnergyCostPerkWhLabel, value);
            }
        }

        public bool CanRescanSupportedPIDs => scantool.IsOpen;

        private bool hasEnhancedDiagnostics;

        public bool HasEnhancedDiagnostics
        {
            get => hasEnhancedDiagnostics;
            set
            {
                SetProperty(ref hasEnhancedDiagnostics, value);
            }
        }

        private string enhancedNetwork;

        public string EnhancedNetwork
        {
            get => enhancedNetwork;
            set
            {
                if (SetProperty(ref enhancedNetwork, value))
                {
                    changeTracker?.SetBuildChanged();
                }
            }
        }

        private bool hasEnhancedDiagnosticsForPurchase;

        public bool HasEnhancedDiagnosticsForPurchase
        {
            get => hasEnhancedDiagnosticsForPurchase;
            set
            {
                SetProperty(ref hasEnhancedDiagnosticsForPurchase, value);
            }
        }

        private bool hasDownloadableEnhancedDiagnosticContent;

        public bool HasDownloadableEnhancedDiagnosticContent
        {
            get => hasDownloadableEnhancedDiagnosticContent;
            private set
            {
                SetProperty(ref hasDownloadableEnhancedDiagnosticContent, value);
            }
        }

        private bool hasSupportedSaePids;
        public bool HasSupportedSaePids
        {
            get => hasSupportedSaePids;
            set
            {
                SetProperty(ref hasSupportedSaePids, value);
            }
        }

        public bool HasEnhancedFeatureSelection =>
            HasEnhancedDiagnostics ||
            HasEnhancedDiagnosticsForPurchase ||
            HasDownloadableEnhancedDiagnosticContent ||
            HasSupportedSaePids;

        public bool ShouldDisplayEmptyProgress => HasNoVehiclesInVehicleDatabase || IsInProgress;

        bool hasNoVehiclesInVehicleDatabase;

        public bool HasNoVehiclesInVehicleDatabase
        {
            get => hasNoVehiclesInVehicleDatabase;
            private set => SetProperty(ref hasNoVehiclesInVehicleDatabase, value);
        }

        public bool HasChanges => changeTracker.ChangesMade;

        bool isInProgress;

        public bool IsInProgress
        {
            get => isInProgress;
            private set => SetProperty(ref isInProgress, value);
        }

        public string ProgressText => AppResources.EditVehiclesProgressText;

        public bool IsEmpty => HasNoVehiclesInVehicleDatabase;

        public string EmptyText => AppResources.EditVehiclesEmptyText;

        public string VehicleName
        {
            get => activeVehicle?.Name;
            set
            {
                if (activeVehicle.Name != value)
                {
                    activeVehicle.Name = value;
                    changeTracker.SetChanged();
                }
            }
        }

        public string Vin { get; private set; }

        public bool HasVin { get; private set; }

        string year;
        public string Year
        {
            get => year;
            set
            {
                if (SetProperty(ref year, value) && int.TryParse(value, out int intValue))
                {
                    updateActiveVehicleProperty(a => a.Year = intValue);
                }
            }
        }

        public string Make
        {
            get => activeVehicle?.Make;
            set
            {
                if (activeVehicle.Make != value)
                {
                    activeVehicle.Make = value;
                    changeTracker.SetChanged();
                }
            }
        }

        public string Model
        {
            get => activeVehicle?.Model;
            set
            {
                if (activeVehicle.Model != value)
                {
                    activeVehicle.Model = value;
                    changeTracker.SetChanged();
                }
            }
        }

        public string Option
        {
            get => activeVehicle?.Option;
            set
            {
                if (activeVehicle.Option != value)
                {
                    activeVehicle.Option = value;
                    changeTracker.SetChanged();
                }
            }
        }

        public VehicleType VehicleType
        {
            get => activeVehicle?.VehicleType ?? VehicleType.Unspecified;
            set
            {
                if (activeVehicle.VehicleType != value)
                {
                    updateActiveVehicleProperty(v => v.VehicleType = value);

                    SetFuelLabels();
                }
            }
        }

        public PowertrainType PowertrainType
        {
            get => activeVehicle?.PowertrainType ?? PowertrainType.Unspecified;
            set
            {
                if (activeVehicle.PowertrainType != value)
                {
                    updateActiveVehicleProperty(v => v.PowertrainType = value);

                    SetFuelLabels();
                }
            }
        }

        public bool SupportsFuelCalculations => activeVehicle?.VehicleType == VehicleType.LightDuty && (
            activeVehicle.PowertrainType == PowertrainType.ICE || activeVehicle.PowertrainType == PowertrainType.HEV || activeVehicle.PowertrainType == PowertrainType.PHEV || activeVehicle.PowertrainType == PowertrainType.EREV
        );

        public bool SupportsEVTotalEnergyCalculations => activeVehicle?.VehicleType == VehicleType.LightDuty && (
           activeVehicle.PowertrainType == PowertrainType.EV || activeVehicle.PowertrainType == PowertrainType.HEV || activeVehicle.PowertrainType == PowertrainType.PHEV || activeVehicle.PowertrainType == PowertrainType.EREV
        );

        public UserFuelType FuelType
        {
            get => activeVehicle?.FuelType ?? default;
            set
            {
                if (activeVehicle.FuelType != value)
                {
                    updateActiveVehicleProperty(v => v.FuelType = value);
                }
            }
        }

        string engineSize;
        public string EngineSize
        {
            get => engineSize;
            set
            {
                if (SetProperty(ref engineSize, value))
                {
                    const double maxDisplacement = 20000;
                    const double minDisplacement = 50.0;
                    activeVehicle.DisplacementCcPerRev = ValidateAndBound(value, activeVehicle.DisplacementCcPerRev, minDisplacement, maxDisplacement);
                    changeTracker.SetChanged();
                }
            }
        }

        string volumetricEfficiency;
        public string VolumetricEfficiency
        {
            get => volumetricEfficiency;
            set
            {
                if (SetProperty(ref volumetricEfficiency, value))
                {
                    const double max = 300;
                    const double min = 1;
                    activeVehicle.VolumetricEfficiency = ValidateAndBound(value, activeVehicle.VolumetricEfficiency, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string fuelTankCapacity;
        public string FuelTankCapacity
        {
            get => fuelTankCapacity;
            set
            {
                if (SetProperty(ref fuelTankCapacity, value))
                {
                    const double max = 600;
                    const double min = 1;
                    activeVehicle.FuelTankCapacity = ValidateAndBound(value, activeVehicle.FuelTankCapacity, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string brakeSpecificFuelConsumption;
        public string BrakeSpecificFuelConsumption
        {
            get => brakeSpecificFuelConsumption;
            set
            {
                if (SetProperty(ref brakeSpecificFuelConsumption, value))
                {
                    const double max = 500;
                    const double min = 100;
                    activeVehicle.BrakeSpecificFuelConsumption = ValidateAndBound(value, activeVehicle.BrakeSpecificFuelConsumption, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string fuelCostPerUnit;
        public string FuelCostPerUnit
        {
            get => fuelCostPerUnit;
            set
            {
                if (SetProperty(ref fuelCostPerUnit, value))
                {
                    const double max = 100;
                    const double min = 0.0;
                    activeVehicle.FuelCostPerUnit = ValidateAndBound(value, activeVehicle.FuelCostPerUnit, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string electricEnergyCostPerkWh;
        public string ElectricEnergyCostPerkWh
        {
            get => electricEnergyCostPerkWh;
            set
            {
                if (SetProperty(ref electricEnergyCostPerkWh, value))
                {
                    const double max = 100;
                    const double min = 0.0;
                    activeVehicle.EnergyCostPerkWh = ValidateAndBound(value, activeVehicle.EnergyCostPerkWh, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string fuelEconomyScaleFactor;
        public string FuelEconomyScaleFactor
        {
            get => fuelEconomyScaleFactor;
            set
            {
                if (SetProperty(ref fuelEconomyScaleFactor, value))
                {
                    const double max = 150;
                    const double min = 70;
                    activeVehicle.FuelEconomyScaleFactor = ValidateAndBound(value, activeVehicle.FuelEconomyScaleFactor, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string speedScaleFactor;
        public string SpeedScaleFactor
        {
            get => speedScaleFactor;
            set
            {
                if (SetProperty(ref speedScaleFactor, value))
                {
                    const double max = 150;
                    const double min = 70;
                    activeVehicle.SpeedScaleFactor = ValidateAndBound(value, activeVehicle.SpeedScaleFactor, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string highVoltageBatteryCapacity;
        public string HighVoltageBatteryCapacity
        {
            get => highVoltageBatteryCapacity;
            set
            {
                if (SetProperty(ref highVoltageBatteryCapacity, value))
                {
                    const double max = 2000;
                    const double min = 0.05;
                    activeVehicle.HighVoltageBatteryCapacity = ValidateAndBound(value, activeVehicle.HighVoltageBatteryCapacity, min, max);
                    changeTracker.SetChanged();
                }
            }
        }


        /// <summary>
        /// A number typed into a field, kept within its bounds; text that is no number keeps the
        /// current value.
        /// </summary>
        private static double ValidateAndBound(string value, double currentValue, double min, double max)
            => double.TryParse(value, out double number) ? Math.Clamp(number, min, max) : currentValue;

        private void updateActiveVehicleProperty(Action<Vehicle> update)
        {
            update(activeVehicle);
            changeTracker.SetChanged();
            OnPropertyChanged(nameof(SupportsFuelCalculations));
            OnPropertyChanged(nameof(SupportsEVTotalEnergyCalculations));
        }

        private void SetFuelLabels()
        {
            FuelTankCapacityLabel = AppResources.FuelTankCapacityLabel;
            FuelCostPerUnitLabel = AppResources.FuelCostPerUnitLabel;
            ElectricEnergyCostPerkWhLabel = AppResources.ElectricEnergyCostPerkWhLabel;
        }

        /// <summary>
        /// Shows the active vehicle's values; with no vehicle the editor shows its empty text.
        /// </summary>
        private Task SetAllControlValues()
        {
            changeTracker.Pause();
            activeVehicle = vehicleManagementService.GetActiveVehicle();
            HasActiveVehicle = activeVehicle != null;
            HasNoVehiclesInVehicleDatabase = vehicleManagementService.GetVehicles().Count == 0;

            if (activeVehicle != null)
            {
                Vin = activeVehicle.VIN;
                HasVin = !string.IsNullOrEmpty(Vin);
                year = activeVehicle.Year.ToString();
                engineSize = activeVehicle.DisplacementCcPerRev.ToString();
                volumetricEfficiency = activeVehicle.VolumetricEfficiency.ToString();
                fuelTankCapacity = activeVehicle.FuelTankCapacity.ToString();
                brakeSpecificFuelConsumption = activeVehicle.BrakeSpecificFuelConsumption.ToString();
                fuelCostPerUnit = activeVehicle.FuelCostPerUnit.ToString();
                electricEnergyCostPerkWh = activeVehicle.EnergyCostPerkWh.ToString();
                fuelEconomyScaleFactor = activeVehicle.FuelEconomyScaleFactor.ToString();
                speedScaleFactor = activeVehicle.SpeedScaleFactor.ToString();
                highVoltageBatteryCapacity = activeVehicle.HighVoltageBatteryCapacity.ToString();
                CanSelectMake = CanSelectModel = CanSelectOption = true;
                HasSupportedSaePids = scantool.IsOpen;
                HasEnhancedDiagnostics = vehicleManagementService.HasLicensedEnhancedDiagnostics(activeVehicle.Year, activeVehicle.Make);
                SetFuelLabels();
            }

            OnPropertyChanged(string.Empty);
            changeTracker.Reset();
            changeTracker.Resume();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Saves the edits of the active vehicle.
        /// </summary>
        private Task<bool> SaveActiveVehicle()
        {
            vehicleManagementService.SaveVehicles();
            changeTracker.Reset();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Offers the items in a selector; a new choice is handed to onNewValueSelected. Returns
        /// whether one was made.
        /// </summary>
        private async Task<bool> pickerSingleSelect<T>(IEnumerable<T> items, object currentName, string title, Func<T, Task> onNewValueSelected)
        {
            SingleOptionItem selected = await dialogService.DisplaySingleOptionSelector(title, items.Select(item => new SingleOptionItem(item.ToString(), item)));

            if (selected?.Option is not T value || Equals(value.ToString(), currentName?.ToString()))
            {
                return false;
            }

            await onNewValueSelected(value);
            return true;
        }

        private async void VehicleManagementService_ActiveVehicleChanged(object sender, VehicleEventArgs e)
        {
            await SetAllControlValues();
        }

        public async Task OnPageAppearingAsync()
        {
            vehicleManagementService.ActiveVehicleChanged += VehicleManagementService_ActiveVehicleChanged;
            await SetAllControlValues();
        }

        public async Task OnPageDisappearingAsync()
        {
            vehicleManagementService.ActiveVehicleChanged -= VehicleManagementService_ActiveVehicleChanged;
            await saveChanges();
        }

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        /// <summary>
        /// Closes the editor where it was opened as a modal page.
        /// </summary>
        public Task ClosePage() => navigationService.PopModalAsync();

        public Task OnPageUnloadedAsync() => Task.CompletedTask;

        [RelayCommand]
        async Task selectVehicle()
        {
            bool willSelectNewVehicle = await saveChanges();

            if (willSelectNewVehicle)
            {
                var vehicle = await dialogService.DisplayVehicleSelectorAsync(vehicleManagementService.GetVehicles(), activeVehicle);

                if (vehicle != null)
                {
                    await vehicleManagementService.SetActiveVehicle(vehicle);
                }
            }
        }

        [RelayCommand]
        async Task deleteVehicle()
        {
            var vehicle = vehicleManagementService.GetActiveVehicle();

            if (vehicle != null && await dialogService.DisplayYesNoAlert(AppResources.Vehicles_DeleteConfirmationDialogTitle, string.Format(AppResources.Vehicles_DeleteConfirmationText, vehicle.Description)))
            {
                vehicleManagementService.DeleteVehicle(vehicle);
                vehicleManagementService.SelectInitialVehicle();
                await SetAllControlValues();
            }
        }

        class VehicleChangeTracker
        {
            public bool IsPaused { get; private set; }
            public bool ChangesMade { get; private set; }
            public bool BuildChanged { get; private set; }

            internal void Pause()
            {
                this.IsPaused = true;
            }

            internal void Resume()
            {
                this.IsPaused = false;
            }

            internal void SetChanged()
            {
                if (!IsPaused)
                {
                    ChangesMade = true;
                }
            }

            internal void SetBuildChanged()
            {
                if (!IsPaused)
                {
                    BuildChanged = ChangesMade = true;
                }
            }

            internal void Reset()
            {
                ChangesMade = BuildChanged = false;
            }
        }

        /// <summary>
        /// Adds a vehicle from the name and VIN the user enters, and makes it the active one; a
        /// cancelled entry leaves the active vehicle as it was.
        /// </summary>
        [RelayCommand]
        async Task addVehicle()
        {
            bool shouldContinue = await saveChanges();

            if (!shouldContinue)
            {
                return;
            }

            var vinResult = await navigationService.VehicleEditor.OpenManuallyAddVehiclePageAsync();

            if (vinResult == null)
            {
                return;
            }

            var vehicle = vehicleManagementService.AddNewVehicle(vinResult.VehicleVin ?? "", DateTime.Now.Year, "", "", "");
            vehicle.Name = vinResult.VehicleName;
            await vehicleManagementService.SetActiveVehicle(vehicle);
            vehicleManagementService.SaveVehicles();
            await SetAllControlValues();
        }

        [RelayCommand]
        async Task showMenu()
        {
            await saveChanges();
        }

        private async Task<bool> saveChanges()
        {
            if (IsInProgress)
            {
                return false;
            }

            if (changeTracker.ChangesMade)
            {
                return await SaveActiveVehicle();
            }

            return true;
        }

        [RelayCommand]
        async Task selectYear()
        {
            await pickerSingleSelect(
                items: Enumerable.Range(1996, DateTime.Now.Year - 1994).Reverse().Select(y => y.ToString()),
                currentName: Year,
                title: AppResources.YearDialog_Title,
                onNewValueSelected: value => { Year = value; return Task.CompletedTask; }
            );
        }

        /// <summary>
        /// The make, model and option are typed in, as no vehicle make database lists them here.
        /// </summary>
        [RelayCommand]
        async Task selectMake()
        {
            if (!CanSelectMake)
            {
                return;
            }

            var value = await dialogService.DisplayPromptAsync(AppResources.MakeDialog_Title, null, Make);

            if (value != null && value != Make)
            {
                Make = value;
                OnPropertyChanged(nameof(Make));
            }
        }

        [RelayCommand]
        async Task selectModel()
        {
            if (!CanSelectModel)
            {
                return;
            }

            var value = await dialogService.DisplayPromptAsync(AppResources.ModelDialog_Title, null, Model);

            if (value != null && value != Model)
            {
                Model = value;
                OnPropertyChanged(nameof(Model));
            }
        }

        [RelayCommand]
        async Task selectOption()
        {
            if (!CanSelectOption)
            {
                return;
            }

            var value = await dialogService.DisplayPromptAsync(AppResources.OptionDialog_Title, null, Option);

            if (value != null && value != Option)
            {
                Option = value;
                OnPropertyChanged(nameof(Option));
            }
        }

        [RelayCommand]
        async Task selectVehicleType()
        {
            await pickerSingleSelect(
                items: Enum.GetValues<VehicleType>().Where(a => a != VehicleType.Unspecified).ToArray(),
                currentName: VehicleType,
                title: AppResources.VehicleTypeHelpText,
                onNewValueSelected: vehicleType =>
                {
                    VehicleType = vehicleType;
                    OnPropertyChanged(nameof(VehicleType));
                    return Task.CompletedTask;
                });
        }

        [RelayCommand]
        async Task selectPowertrainType()
        {
            await pickerSingleSelect(
                items: Enum.GetValues<PowertrainType>().Where(a => a != PowertrainType.Unspecified).ToArray(),
                currentName: PowertrainType,
                title: AppResources.PowertrainHelpText,
                onNewValueSelected: async powertrainType =>
                {
                    PowertrainType = powertrainType;
                    OnPropertyChanged(nameof(PowertrainType));

                    var powertrainHelpSummaryText = powertrainType switch
                    {
                        PowertrainType.ICE => AppResources.PowertrainType_ICEHelpText,
                        PowertrainType.EV => AppResources.PowertrainType_EVHelpText,
                        PowertrainType.HEV => AppResources.PowertrainType_HEVHelpText,
                        PowertrainType.PHEV => AppResources.PowertrainType_PHEVHelpText,
                        PowertrainType.EREV => AppResources.PowertrainType_EREVHelpText,
                        _ => string.Empty
                    };

                    await dialogService.DisplayOKAlert(AppResources.PowertrainType, powertrainHelpSummaryText);
                });
        }

        /// <summary>
        /// The enhanced diagnostics of the vehicle's make and year, when licensed; otherwise the
        /// extras that offer them.
        /// </summary>
        [RelayCommand]
        async Task displayEnhancedFeatures()
        {
            if (HasEnhancedDiagnostics)
            {
                await dialogService.DisplayOKAlert(AppResources.EnhancedDiagnosticsFeatures_DialogTitle, AppResources.EnhancedDiagnostics_DiscoveredAdvancedDataMessage);
            }
            else if (await dialogService.DisplayYesNoAlert(AppResources.EnhancedDiagnosticsFeatures_DialogTitle, AppResources.EnhancedDiagnosticsFeatures_NotAvailableMessage))
            {
                await vehicleManagementService.OpenPurchaseExtrasForVehiclePageAsync(activeVehicle);
            }
        }

        /// <summary>
        /// The SAE PIDs the vehicle's ECUs report as supported, read over the open connection.
        /// </summary>
        [RelayCommand]
        async Task displaySupportedSaePids()
        {
            if (!scantool.IsOpen)
            {
                await dialogService.DisplayOKAlert(AppResources.SupportedPidsTitle, AppResources.SupportedPidsNotConnectedMessage);
                return;
            }

            await navigationService.VehicleEditor.OpenSupportedPidsViewerAsync(
                [.. scantool.PIDs.supportedPIDs.Select(ecu => new EcuSupportedItemsViewModel { Name = ecu.Key.ToString(), Items = [.. ecu.Value.Select(pid => pid.Name)] })]);
        }

        [RelayCommand]
        async Task openPurchaseExtrasPage()
        {
            await vehicleManagementService.OpenPurchaseExtrasForVehiclePageAsync(activeVehicle);
        }

        [RelayCommand]
        async Task copyVin()
        {
            if (string.IsNullOrEmpty(Vin))
            {
                return;
            }

            await clipboardService.SetTextAsync(Vin);
            await dialogService.DisplayToast(AppResources.ClipboardDialog_SuccessMessage);
        }
    }
}
