using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Abstract;
using WelmeBex.Mvvm.Core.Enums;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.ViewModels.Enhanced;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Otis.UI.Core;
using WelmeBex.Otis.UI.Core.Factories;
using WelmeBex.QuickObd.App.Resources.Strings;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Fuel;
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
        private VehicleChangeTracker changeTracker;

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

        public string ProgressText => AppResources.Resources.EditVehiclesProgressText;

        public bool IsEmpty => HasNoVehiclesInVehicleDatabase;

        public string EmptyText => AppResources.Resources.EditVehiclesEmptyText;

        public string VehicleName
        {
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
            get => activeVehicle.Make;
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
            get => activeVehicle.Model;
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
            get => activeVehicle.Option;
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
            get => activeVehicle.VehicleType;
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
            get => activeVehicle.PowertrainType;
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
            get => activeVehicle.FuelType;
            set
            {
                if (activeVehicle.FuelType != value)
                {
                    updateActiveVehicleProperty(v => v.FuelType = value);
                }
            }
        }

        public FuelRateCalculationMethod FuelCalculationMethod
        {
            get => activeVehicle.FuelRateCalculationMethod;
            set
            {
                if (activeVehicle.FuelRateCalculationMethod != value)
                {
                    updateActiveVehicleProperty(v => v.FuelRateCalculationMethod = value);
                }
            }
        }

        string engineSize;
        public string EngineSize
        {
            set
            {
                if (SetProperty(ref engineSize, value))
                {
                    const double maxDisplacement = 20000;
                    const double minDisplacement = 50.0;
                    activeVehicle.DisplacementCcPerRev = vehicleManagementService.ValidateAndBound(value, activeVehicle.DisplacementCcPerRev, minDisplacement, maxDisplacement);
                    changeTracker.SetChanged();
                }
            }
        }

        string volumetricEfficiency;
        public string VolumetricEfficiency
        {
            set
            {
                if (SetProperty(ref volumetricEfficiency, value))
                {
                    const double max = 300;
                    const double min = 1;
                    activeVehicle.VolumetricEfficiency = vehicleManagementService.ValidateAndBound(value, activeVehicle.VolumetricEfficiency, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string fuelTankCapacity;
        public string FuelTankCapacity
        {
            set
            {
                if (SetProperty(ref fuelTankCapacity, value))
                {
                    const double max = 600;
                    const double min = 1;
                    activeVehicle.FuelTankCapacity = vehicleManagementService.ValidateAndBound(value, activeVehicle.FuelTankCapacity, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string brakeSpecificFuelConsumption;
        public string BrakeSpecificFuelConsumption
        {
            set
            {
                if (SetProperty(ref brakeSpecificFuelConsumption, value))
                {
                    const double max = 500;
                    const double min = 100;
                    activeVehicle.BrakeSpecificFuelConsumption = vehicleManagementService.ValidateAndBound(value, activeVehicle.BrakeSpecificFuelConsumption, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string fuelCostPerUnit;
        public string FuelCostPerUnit
        {
            set
            {
                if (SetProperty(ref fuelCostPerUnit, value))
                {
                    const double max = 100;
                    const double min = 0.0;
                    activeVehicle.FuelCostPerUnit = vehicleManagementService.ValidateAndBound(value, activeVehicle.FuelCostPerUnit, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string electricEnergyCostPerkWh;
        public string ElectricEnergyCostPerkWh
        {
            set
            {
                if (SetProperty(ref electricEnergyCostPerkWh, value))
                {
                    const double max = 100;
                    const double min = 0.0;
                    activeVehicle.EnergyCostPerkWh = vehicleManagementService.ValidateAndBound(value, activeVehicle.EnergyCostPerkWh, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string fuelEconomyScaleFactor;
        public string FuelEconomyScaleFactor
        {
            set
            {
                if (SetProperty(ref fuelEconomyScaleFactor, value))
                {
                    const double max = 150;
                    const double min = 70;
                    activeVehicle.FuelEconomyScaleFactor = vehicleManagementService.ValidateAndBound(value, activeVehicle.FuelEconomyScaleFactor, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string speedScaleFactor;
        public string SpeedScaleFactor
        {
            set
            {
                if (SetProperty(ref speedScaleFactor, value))
                {
                    const double max = 150;
                    const double min = 70;
                    activeVehicle.SpeedScaleFactor = vehicleManagementService.ValidateAndBound(value, activeVehicle.SpeedScaleFactor, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        string highVoltageBatteryCapacity;
        public string HighVoltageBatteryCapacity
        {
            set
            {
                if (SetProperty(ref highVoltageBatteryCapacity, value))
                {
                    const double max = 2000;
                    const double min = 0.05;
                    activeVehicle.HighVoltageBatteryCapacity = vehicleManagementService.ValidateAndBound(value, activeVehicle.HighVoltageBatteryCapacity, min, max);
                    changeTracker.SetChanged();
                }
            }
        }

        void setEnhancedNetworkName(Vehicle vehicle)
        {
            if (vehicle != null)
            {
                var network = vehicle.EnhancedNetworkInfo;
                if (network != null)
                {
                    EnhancedNetwork = network.ManufacturerName;
                    return;
                }
            }

            EnhancedNetwork = AppResources.Resources.VehiclesPage_NoValueText;
        }

        private async void VehicleManagementService_ActiveVehicleChanged(object sender, VehicleEventArgs e)
        {
            EnhancedNetwork = null;
            var selecteVehicle = vehicleManagementService.GetActiveVehicle();
            if (activeVehicle != selecteVehicle)
            {
                activeVehicle = selecteVehicle;
                await Task.Run(SetAllControlValues);
            }

            await applyVehicle(e.SelectedVehicle);
            setEnhancedNetworkName(e.SelectedVehicle);
        }

        private async void VehicleManagementService_NewEnhancedDiagnosticLoaded(object sender, EventArgs e)
        {
            await Task.Run(setAvailableEnhancedOptions);
            changeTracker.SetBuildChanged();
            setEnhancedNetworkName(this.activeVehicle);
        }


        [RelayCommand]
        async Task selectVehicle()
        {
            bool willSelectNewVehicle = await saveChanges();

            if (willSelectNewVehicle)
            {
                navigationService.GoBack();

                await mainThreadService.InvokeOnMainThreadWithDelay(3000);
                vehicleManagementService.DisplayVehicleSelection(false);
            }
        }

        [RelayCommand]
        async Task deleteVehicle()
        {
            var vehicle = vehicleManagementService.GetActiveVehicle();

            if (vehicle != null && await dialogService.ConfirmAction(string.Format(AppResources.Resources.Vehicles_DeleteConfirmationText, vehicle.GetDescription()), AppResources.Resources.Vehicles_DeleteConfirmationDialogTitle))
            {
                vehicleManagementService.RemoveVehicle(vehicle);
                vehicleManagementService.SelectInitialVehicle();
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

        private class VehicleBuildOption : SingleOptionItem
        {
            internal bool IsNotListedOption { get; init; }
        }

        [RelayCommand]
        async Task addVehicle()
        {
            var originalVehicle = activeVehicle;

            bool shouldContinue = await saveChanges();

            if (!shouldContinue)
            {
                return;
            }

            var numberOfVehicles = vehicleManagementService.GetVehicles().Count;
            var vinResult = await vehicleManagementService.ShowManualVinInputWindow(EntryPointType.AddVehicle);

            if (vinResult == ManuallyAddVehicleResult.Success)
            {
                navigationService.GoBack();

                vehicleManagementService.DisplayVehicleSelection(false);
                return;
            }

            // Add failed, reset to original active vehicle
            if (numberOfVehicles == 0)
            {
                var defaultVehicle = this.vehicleManagementService.AddNewVehicle("", activeVehicle.Year, activeVehicle.Make, activeVehicle.Model, activeVehicle.Option);

                this.vehicleManagementService.SetActiveVehicle(defaultVehicle);
                vehicleManagementService.SaveVehicles();
                await SetAllControlValues();
            }
            else
            {
                vehicleManagementService.SetActiveVehicle(originalVehicle);
            }

            vehicleManagementService.VehicleUpdateBegin();
            await Task.Delay(10);
            vehicleManagementService.VehicleUpdateComplete();
        }

        [RelayCommand]
        async Task showMenu()
        {
            await saveChanges();
            navigationService.GoBack();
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

        public async void AppPausedHandler()
        {
            // Save current vehicle if user doesn't click save and instead pauses the app
            // To the user, it won't appear the vehicle was saved (no visual confirmation he would see)
            if (PageLoaded)
            {
                await Task.Run(saveChanges);
            }

        }

        [RelayCommand]
        async Task selectYear()
        {
            await pickerSingleSelect(
                items: Year.GetYearOptions(),
                currentName: Year,
                searchEnabled: false,
                title: AppResources.Resources.YearDialog_Title,
                onNewValueSelected: value => Year = value
            );
        }

        [RelayCommand]
        async Task selectMake()
        {
            if (!CanSelectMake)
            {
                return;
            }

            if (vehicleMakeDatabase == null)
            {
                var vehicle = vehicleManagementService.GetActiveVehicle();

                vehicleMakeDatabase = await vehicleMakeDatabaseProvider.GetVehicleMakesAsync(
                    vehicle.Year,
                    vehicle.VehicleType,
                    vehicle.UnitsType);
            }

            var makeOptions = vehicleMakeDatabase.GetAvailableMakes(Year);

            if (makeOptions.Count == 0)
            {
                await dialogService.DisplayMessage(AppResources.Resources.MakeDialog_NoOptionsMessage, AppResources.Resources.MakeDialog_Title);
                return;
            }

            await pickerSingleSelect(
                items: makeOptions,
                currentName: Make,
                title: AppResources.Resources.MakeDialog_Title,
                onNewValueSelected: async value =>
                {
                    Make = value;
                    Model = null;
                    Option = null;

                    await updateModelAndOption();
                });
        }

        [RelayCommand]
        async Task selectModel()
        {
            if (!CanSelectModel)
            {
                return;
            }

            var modelOptions = vehicleMakeDatabase.GetAvailableModels(Year, Make);

            if (modelOptions.Count == 0)
            {
                await dialogService.DisplayMessage(AppResources.Resources.ModelDialog_NoOptionsMessage, AppResources.Resources.ModelDialog_Title);
                return;
            }

            await pickerSingleSelect(
                items: modelOptions,
                currentName: Model,
                title: AppResources.Resources.ModelDialog_Title,
                onNewValueSelected: async value =>
                {
                    Model = value;
                    Option = null;

                    await updateModelAndOption();
                });
        }

        [RelayCommand]
        async Task selectOption()
        {
            if (!CanSelectOption)
            {
                return;
            }

            var optionOptions = vehicleMakeDatabase.GetAvailableOptions(Year, Make, Model);

            if (optionOptions.Count == 0)
            {
                await dialogService.DisplayMessage(AppResources.Resources.OptionDialog_NoOptionsMessage, AppResources.Resources.OptionDialog_Title);
                return;
            }

            await pickerSingleSelect(
                items: optionOptions,
                currentName: Option,
                title: AppResources.Resources.OptionDialog_Title,
                onNewValueSelected: async value =>
                {
                    Option = value;

                    await updateModelAndOption();
                });
        }

        private async Task updateModelAndOption()
        {
            CanSelectModel = vehicleMakeDatabase.DoesMakeHaveModels(Year, Make);
            CanSelectOption = vehicleMakeDatabase.DoesModelHaveOptions(Year, Make, Model);

            if (activeVehicle.ManufacturerDataOptimized)
            {
                activeVehicle.SetManufacturerOptimizedData(false);

                try
                {
                    var updatedVehicle = await vehicleManagementService.GetAddVehicleVinDecodeInfo(activeVehicle.Make, activeVehicle.Model, activeVehicle.Option);

                    if (updatedVehicle != null)
                    {
                        activeVehicle.FuelEconomyScaleFactor = updatedVehicle.FuelEconomyScaleFactor;
                        activeVehicle.SpeedScaleFactor = updatedVehicle.SpeedScaleFactor;
                        activeVehicle.VolumetricEfficiency = updatedVehicle.VolumetricEfficiency;
                        activeVehicle.ManufacturerDataOptimized = updatedVehicle.ManufacturerDataOptimized;
                        activeVehicle.PartNumbers = updatedVehicle.PartNumbers;

                        // GVWR specs from VIN decode (US: 8,500-14,000; EU: 3,500-7,499)
                        if (updatedVehicle.VehicleType is VehicleType.MediumDuty or VehicleType.HeavyDuty)
                        {
                            activeVehicle.VehicleType = updatedVehicle.VehicleType;
                        }

                        if (!updatedVehicle.DisplacementCcPerRev.IsInvalid() && updatedVehicle.DisplacementCcPerRev != activeVehicle.DisplacementCcPerRev)
                        {
                            activeVehicle.DisplacementCcPerRev = updatedVehicle.DisplacementCcPerRev;
                            this.EngineSize = updatedVehicle.DisplacementCcPerRev.ToString();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // No longer return if an exception occurs. Let user continue creating vehicle.
                    loggingManager.Log($"Failed to get manufacturer vehicle specs {ex}");
                }
            }
        }

        [RelayCommand]
        async Task selectVehicleType()
        {
            await pickerSingleSelect(
                items: Enum.GetValues<VehicleType>().Where(a => a != VehicleType.Unspecified).ToArray(),
                currentName: VehicleType,
                title: AppResources.Resources.VehicleTypeHelpText,
                onNewValueSelected: async vehicleType =>
                {
                    VehicleType = vehicleType;

                    await changeFuelCalculationTypeIfNotSupported();

                    await updateAdvancedSettings();
                });
        }

        [RelayCommand]
        async Task selectPowertrainType()
        {
            await pickerSingleSelect(
                items: Enum.GetValues<PowertrainType>().Where(a => a != PowertrainType.Unspecified).ToArray(),
                currentName: PowertrainType,
                title: AppResources.Resources.PowertrainHelpText,
                onNewValueSelected: async powertrainType =>
                {
                    PowertrainType = powertrainType;

                    var powertrainHelpSummaryText = powertrainType switch
                    {
                        PowertrainType.ICE => AppResources.Resources.PowertrainType_ICEHelpText,
                        PowertrainType.EV => AppResources.Resources.PowertrainType_EVHelpText,
                        PowertrainType.HEV => AppResources.Resources.PowertrainType_HEVHelpText,
                        PowertrainType.PHEV => AppResources.Resources.PowertrainType_PHEVHelpText,
                        PowertrainType.EREV => AppResources.Resources.PowertrainType_EREVHelpText,
                        _ => string.Empty
                    };

                    await changeFuelCalculationTypeIfNotSupported();

                    await dialogService.DisplayMessage(powertrainHelpSummaryText, AppResources.Resources.PowertrainType);

                    await updateAdvancedSettings();
                });
        }

        private async Task changeFuelCalculationTypeIfNotSupported()
        {
            var methods = AppExtensions.GetFuelCalculationMethods(scantool.FuelCalculationMethods);

            if (!methods.Contains(activeVehicle.FuelRateCalculationMethod))
            {
                changeTracker.Pause();
                FuelCalculationMethod = methods.FirstOrDefault();
                changeTracker.Resume();
                await dialogService.DisplayMessage(AppResources.Resources.CalculationMethodDialog_AutoChangeMessage, AppResources.Resources.CalculationMethodDialog_Title);
            }
        }

        private async Task<bool> askToCreateNewVehicle()
        {
            // Send user to add vehicle screen
            if (!await dialogService.ConfirmAction(AppResources.Resources.AddVehicle_UserConfiguredDynamicParamsRecommendationMessage))
            {
                return false;
            }

            if (vehicleManagementService.GetVehicles().Count == 1)
            {
                // The vehicle saved was the 1st one created. Delete it and display empty screen
                vehicleManagementService.DeleteVehicle(activeVehicle);
                vehicleManagementService.SelectInitialVehicle();
                return true;
            }

            // Revert back to previous selection
            await applyVehicle(activeVehicle);
            vehicleManagementService.DeleteVehicle(activeVehicle);

            var otherVehicles = vehicleManagementService.GetVehicles();
            var nextVehicle = otherVehicles.FirstOrDefault();

            if (nextVehicle == null)
            {
                vehicleManagementService.SelectInitialVehicle();
                return true;
            }

            await vehicleManagementService.SetActiveVehicle(nextVehicle);
            return true;
        }

        private async Task setAvailableEnhancedOptions()
        {
            void hasUpdateHandler(object sender, HasUpdateArgs args)
            {
                vehicleManagementService.CheckForEnhancedDiagnosticsUpdate -= hasUpdateHandler;
                this.changeTracker.Pause();
                this.HasDownloadableEnhancedDiagnosticContent = args.HasUpdate;
                this.changeTracker.Resume();
            }

            if (scantool.IsOpen && scantool.CurrentSettings.Protocol.IsCAN())
            {
                this.changeTracker.Pause();
                
                vehicleManagementService.CheckForEnhancedDiagnosticsUpdate -= hasUpdateHandler;
                vehicleManagementService.CheckForEnhancedDiagnosticsUpdate += hasUpdateHandler;
                vehicleManagementService.RequestCheckForEnhancedDiagnosticsUpdate();

                this.changeTracker.Resume();
            }
        }

        [RelayCommand]
        async Task selectEnhancedNetwork()
        {
            var selectedNetwork = vehicleManagementService.GetActiveVehicle().EnhancedNetworkInfo;

            var networks = vehicleManagementService.EnhancedNetworkOptions.Select(a => new EnhancedNetworkOption(a)).ToList();

            var confirmed = await pickerSingleSelect(
                items: networks.ToList(),
                currentName: selectedNetwork,
                groupSelector: a => a.ProtocolText,
                searchEnabled: true,
                title: AppResources.Resources.EnhancedNetworkDialog_Title,
                onNewValueSelected: a =>
                {
                    if (vehicleManagementService.GetActiveVehicle().EnhancedNetworkInfo != a.EnhancedNetwork)
                    {
                        vehicleManagementService.GetActiveVehicle().SetEnhancedNetwork(a.EnhancedNetwork);
                        focusCommunicationSettingsChange();
                        changeTracker.SetBuildChanged();
                    }
                });

            setEnhancedNetworkName(vehicleManagementService.GetActiveVehicle());
        }

        [RelayCommand]
        async Task displayEnhancedNetworks()
        {
            var vehicle = vehicleManagementService.GetActiveVehicle();
            var enhancedProtocol = scantool.CurrentSettings.Protocol;

            if (!enhancedProtocol.IsCAN() || (!vehicle.EnhancedDiagnostics && !vehicle.EnhancedPackPurchased && !EnhancedHelpers.AllowEnhancedInitFallback))
            {
                await dialogService.DisplayMessage(AppResources.Resources.EnhancedNetworkNotOnCanBus_DialogMessage, AppResources.Resources.EnhancedNetworkDialog_Title);
                return;
            }

            if (!await dialogService.ConfirmAction(AppResources.Resources.EnhancedNetwork_SelectionExplanationMessage, AppResources.Resources.EnhancedNetworkDialog_Title))
            {
                return;
            }

            var enhancedNetworkGroupingCode = vehicle.VehicleAttributes.EnhancedNetworkGrouping;

            var networks = vehicleManagementService.EnhancedNetworkOptions
                .Where(a => string.IsNullOrEmpty(enhancedNetworkGroupingCode) || a.NetworkGroupingCode == enhancedNetworkGroupingCode)
                .Select(a => new EnhancedNetworkOption(a))
                .ToList();

            var confirmed = await pickerSingleSelect(
                items: networks.ToList(),
                currentName: scantool.GetSelectedEnhancedNetwork(),
                groupSelector: a => a.ProtocolText,
                searchEnabled: true,
                title: AppResources.Resources.EnhancedNetworkDialog_Title,
                onNewValueSelected: a => selectEnhancedNetwork(a.EnhancedNetwork)
            );

            if (confirmed)
            {
                await vehicleManagementService.EnhancedInitAndQuietModeAsync();
            }
        }

        [RelayCommand]
        async Task displayEnhancedFeatures()
        {
            if (scantool.IsOpen && scantool.CurrentDevice.IsSdf && loggingManager.CurrentSettingsFile.IsCAN() && scantool.AdapterSetupTool.TestSlcanVanity())
            {
                await askToFixAdapterSetup();
                return;
            }

            string message;
            var hasEnhancedDiagnostics = this.HasEnhancedDiagnostics;
            var hasEnhancedDiagnosticsForPurchase = this.HasEnhancedDiagnosticsForPurchase;
            var hasDownloadableEnhancedDiagnosticContent = this.hasDownloadableEnhancedDiagnosticContent;
            var hasSupportedSaePids = this.hasSupportedSaePids;

            if (scantool.IsConnected && hasDownloadableEnhancedDiagnosticContent)
            {
                displayEnhancedDiagnosticDownloadable_DisplayMessage();
                return;
            }
            else if (hasEnhancedDiagnostics && hasSupportedSaePids)
            {
                await displayViewAllFeaturesDialog();
            }
            else if (hasEnhancedDiagnostics && !hasSupportedSaePids)
            {
                message = mainThreadService.InvokeOnMainThread(() => AppResources.Resources.EnhancedDiagnostics_DiscoveredAdvancedDataMessage);

                await dialogService.DisplayMessage(message, AppResources.Resources.EnhancedDiagnosticsFeatures_DialogTitle);
            }
            else if (!hasEnhancedDiagnostics && !hasEnhancedDiagnosticsForPurchase && hasSupportedSaePids)
            {
                message = mainThreadService.InvokeOnMainThread(() => AppResources.Resources.Advanced_DiagnosticsForVehicleMessage);
                await dialogService.DisplayMessage(message, AppResources.Resources.EnhancedDiagnosticsFeatures_DialogTitle);
            }
            else
            {
                message = mainThreadService.InvokeOnMainThread(() => AppResources.Resources.EnhancedDiagnosticsFeatures_NotAvailableMessage);
                await dialogService.DisplayMessage(message, AppResources.Resources.EnhancedDiagnosticsFeatures_DialogTitle);
            }
        }

        [RelayCommand]
        async Task displaySupportedSaePids()
        {
            if (scantool.IsOpen && scantool.CurrentDevice.IsSdf && loggingManager.CurrentSettingsFile.IsCAN() && scantool.AdapterSetupTool.TestSlcanVanity())
            {
                await askToFixAdapterSetup();
                return;
            }

            if (scantool.IsConnected && hasDownloadableEnhancedDiagnosticContent)
            {
                displayEnhancedDiagnosticDownloadable_DisplayMessage();
                return;
            }
            else if (this.HasSupportedSaePids)
            {
                await displayViewAllFeaturesDialog();
            }
            else
            {
                await viewSupportedSaePidsDialog();
            }
        }

        private void displayEnhancedDiagnosticDownloadable_DisplayMessage()
        {
            void homePageDownloadAvailableEventHandler(object sender, EventArgs e)
            {
                mainThreadService.BeginInvokeOnMainThread(
                    () =>
                    {
                        var message = AppResources.Resources.EnhancedContent_DownloadableContentMessage;
                        dialogService.DisplayMessage(message, AppResources.Resources.EnhancedDiagnosticsFeatures_DialogTitle);
                    },
                    DispatchPriority.Background);

                enhancedDiagnosticService.EnhancedDiagnosticDownloadStateChanged -= homePageDownloadAvailableEventHandler;
                vehicleManagementService.HomePage_DownloadAvailableStateChanged -= homePageDownloadAvailableEventHandler;
            }

            void manageFilesPage_DownloadDiagnosticContentClicked(object sender, EventArgs e)
            {
                vehicleManagementService.ManageFilesPage_DownloadDiagnosticContentClicked -= manageFilesPage_DownloadDiagnosticContentClicked;

                enhancedDiagnosticService.EnhancedDiagnosticDownloadStateChanged += homePageDownloadAvailableEventHandler;
                vehicleManagementService.HomePage_DownloadAvailableStateChanged += homePageDownloadAvailableEventHandler;
            }

            mainThreadService.BeginInvokeOnMainThread(
                    () =>
                    {
                        var message = mainThreadService.InvokeOnMainThread(() => $"{AppResources.Resources.EnhancedDiagnostics_DownloadableDataMessage} {AppResources.Resources.EnhancedDiagnostics_InstructionMessage}");
                        mainThreadService.BeginInvokeOnMainThread(
                            async () =>
                            {
                                if (await dialogService.ConfirmAction(message, AppResources.Resources.EnhancedDiagnosticsFeatures_DialogTitle))
                                {
                                    this.vehicleManagementService.ManageFilesPage_DownloadDiagnosticContentClicked += manageFilesPage_DownloadDiagnosticContentClicked;
                                    this.vehicleManagementService.NavigateToManageFiles();
                                }
                            },
                            DispatchPriority.Normal);
                    },
                    DispatchPriority.Normal);
        }

        [RelayCommand]
        async Task openPurchaseExtrasPage()
        {
            vehicleManagementService.OpenPage(PageLink.Upgrade);
            await Task.CompletedTask;
        }

        [RelayCommand]
        async Task checkForEnhancedSupport()
        {
            if (EnhancedHelpers.AllowEnhancedInitFallback)
            {
                CopyVinCommand.Execute(null);
            }

            if (this.scantool.IsOpen)
            {
                await askToFixAdapterSetup(
                    fixAdapterSetupSuccessful: () =>
                    {
                        changeTracker.SetBuildChanged();
                        changeTracker.SetChanged();
                    });
            }

            await Task.CompletedTask;
        }

        [RelayCommand]
        async Task copyVin()
        {
            if (string.IsNullOrEmpty(Vin))
            {
                return;
            }

            var result = await clipboardService.SetTextAsync(Vin);

            if (result.IsSuccess)
            {
                await dialogService.DisplayMessageQuick(AppResources.Resources.ClipboardDialog_SuccessMessage);
                return;
            }

            await dialogService.DisplayMessage(result.Error);
        }
    }
}
