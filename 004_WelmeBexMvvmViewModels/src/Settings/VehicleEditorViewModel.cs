/*
 * Backs a vehicle editor page. It copies the active vehicle from the vehicle management service
 * into bindable properties, and the setters write edits straight back into that same object. A
 * nested change tracker records those edits, so leaving the page, pausing the app, adding or
 * selecting a vehicle saves only when something changed. OnPageAppearingAsync subscribes to the
 * service's active-vehicle and enhanced-diagnostic events, fills the controls and applies the
 * vehicle's enhanced diagnostics; OnPageDisappearingAsync unsubscribes and saves. Make, model and
 * option pickers draw on a make database fetched for the vehicle's year, type and units, and
 * numeric text fields are bounded by the service before they reach the vehicle.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.ViewModels.Enhanced;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Resources;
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
        /// <summary>
        /// Supplies the active vehicle, the vehicle list, saving and the enhanced network options;
        /// most commands start by asking it for the active vehicle rather than trusting the cached
        /// activeVehicle field.
        /// </summary>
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

        /// <summary>
        /// Make, model and option lists for the active vehicle's year, type and units.
        /// SetAllControlValues clears it and refetches it only when there is an active vehicle, and
        /// selectMake fetches it on first use. selectModel and selectOption can only pass their
        /// guards after one of those fetches has run.
        /// </summary>
        private IVehicleMakeDatabase vehicleMakeDatabase;
        /// <summary>
        /// Holds the edit flags that decide whether saveChanges persists anything. Code that
        /// changes properties on its own (refreshing controls, reapplying diagnostics) pauses it so
        /// those writes are not taken as user edits.
        /// </summary>
        private VehicleChangeTracker changeTracker = new();

        /// <summary>
        /// The vehicle the property setters write into. When the service has an active vehicle this
        /// is that same object, so edits change it in place and saving only calls SaveVehicles
        /// without passing it. Otherwise it is a placeholder made in SetAllControlValues.
        /// </summary>
        private Vehicle activeVehicle = new();

        // One handler for the manage files page's download click: the service wraps each handler
        // it is given, so only the same instance can be removed again.
        private EventHandler downloadDiagnosticContentClickedHandler;

        /// <summary>
        /// Only stores the dependencies; event subscriptions are made in OnPageAppearingAsync and
        /// removed in OnPageDisappearingAsync.
        /// </summary>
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
        /// <summary>
        /// False when the service returns no active vehicle; the controls then show a placeholder
        /// vehicle and make selection is disabled.
        /// </summary>
        public bool HasActiveVehicle
        {
            get => hasActiveVehicle;
            private set => SetProperty(ref hasActiveVehicle, value);
        }

        private bool canSelectMake = false;

        /// <summary>
        /// Follows HasActiveVehicle, set in SetAllControlValues; selectMake returns at once while
        /// it is false.
        /// </summary>
        public bool CanSelectMake
        {
            get => canSelectMake;
            set => SetProperty(ref canSelectMake, value);
        }

        private bool canSelectModel = false;

        /// <summary>
        /// True only when the make database lists models for the current year and make; recomputed
        /// after every make, model or option pick in updateModelAndOption.
        /// </summary>
        public bool CanSelectModel
        {
            get => canSelectModel;
            set => SetProperty(ref canSelectModel, value);
        }

        private bool canSelectOption = false;

        /// <summary>
        /// True only when the database lists options for the current year, make and model;
        /// selectOption returns at once while it is false.
        /// </summary>
        public bool CanSelectOption
        {
            get => canSelectOption;
            set => SetProperty(ref canSelectOption, value);
        }

        private string fuelTankCapacityLabel;
        /// <summary>
        /// Filled from the resource strings by SetFuelLabels, which runs whenever the vehicle type
        /// or powertrain changes and when controls are refreshed.
        /// </summary>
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

        /// <summary>
        /// Read from the scan tool on each get; it raises no notification of its own and is re-read
        /// when SetAllControlValues announces every property with an empty name.
        /// </summary>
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

        /// <summary>
        /// Display text for the vehicle's enhanced network. A real change marks the build as
        /// changed, so the next save reapplies the vehicle's diagnostics, unless the tracker is
        /// paused at that moment.
        /// </summary>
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

        /// <summary>
        /// Set in applyVehicle: true only for a vehicle whose enhanced pack is not marked
        /// purchased; false when there is no vehicle.
        /// </summary>
        public bool HasEnhancedDiagnosticsForPurchase
        {
            get => hasEnhancedDiagnosticsForPurchase;
            set
            {
                SetProperty(ref hasEnhancedDiagnosticsForPurchase, value);
            }
        }

        private bool hasDownloadableEnhancedDiagnosticContent;

        /// <summary>
        /// Set only by the update answer handled in setAvailableEnhancedOptions; while the scan
        /// tool is closed or not on CAN it keeps whatever value it had.
        /// </summary>
        public bool HasDownloadableEnhancedDiagnosticContent
        {
            get => hasDownloadableEnhancedDiagnosticContent;
            private set
            {
                SetProperty(ref hasDownloadableEnhancedDiagnosticContent, value);
            }
        }

        private bool hasSupportedSaePids;
        /// <summary>
        /// Set in applyVehicle from the scan tool: true only while the connection is open and its
        /// PID table reports support.
        /// </summary>
        public bool HasSupportedSaePids
        {
            get => hasSupportedSaePids;
            set
            {
                SetProperty(ref hasSupportedSaePids, value);
            }
        }

        /// <summary>
        /// Computed from four flags that raise only their own names, so applyVehicle raises this
        /// name itself after setting them.
        /// </summary>
        public bool HasEnhancedFeatureSelection =>
            HasEnhancedDiagnostics ||
            HasEnhancedDiagnosticsForPurchase ||
            HasDownloadableEnhancedDiagnosticContent ||
            HasSupportedSaePids;

        /// <summary>
        /// Computed; it has no change notification of its own and is re-read when every property is
        /// announced.
        /// </summary>
        public bool ShouldDisplayEmptyProgress => HasNoVehiclesInVehicleDatabase || IsInProgress;

        bool hasNoVehiclesInVehicleDatabase;

        public bool HasNoVehiclesInVehicleDatabase
        {
            get => hasNoVehiclesInVehicleDatabase;
            private set => SetProperty(ref hasNoVehiclesInVehicleDatabase, value);
        }

        /// <summary>
        /// Reads the tracker directly; true from the first unpaused edit until the next Reset.
        /// </summary>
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

        /// <summary>
        /// Writes straight into the vehicle and marks a change; it raises no notification, since
        /// the bound entry already shows the typed text.
        /// </summary>
        public string VehicleName
        {
            get => activeVehicle.Name;
            set
            {
                if (activeVehicle.Name != value)
                {
                    activeVehicle.Name = value;
                    changeTracker.SetChanged();
                }
            }
        }

        /// <summary>
        /// Both are set only in SetAllControlValues, without notification of their own, and reach
        /// the page through its announcement of every property.
        /// </summary>
        public string Vin { get; private set; }

        public bool HasVin { get; private set; }

        string year;
        /// <summary>
        /// Kept as the text the user gave; the vehicle's year changes only when it parses as an
        /// integer. For example "2019" sets the vehicle's year to 2019, while "20x9" is kept as
        /// text and leaves the vehicle's year and the change flags as they were.
        /// </summary>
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

        /// <summary>
        /// Raises its own change so the make field shows the new value; selectMake sets it and then
        /// clears model and option with null.
        /// </summary>
        public string Make
        {
            get => activeVehicle.Make;
            set
            {
                if (activeVehicle.Make != value)
                {
                    activeVehicle.Make = value;
                    changeTracker.SetChanged();
                    OnPropertyChanged();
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
                    OnPropertyChanged();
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
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Goes through updateActiveVehicleProperty so the two support flags are raised again, then
        /// refreshes the fuel labels; its own name is raised afterwards by updateAdvancedSettings
        /// in the type picker.
        /// </summary>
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

        /// <summary>
        /// True only for a light duty vehicle whose powertrain burns fuel: ICE, HEV, PHEV or EREV.
        /// A light duty EV gives false here, and any medium or heavy duty vehicle gives false
        /// whatever its powertrain.
        /// </summary>
        public bool SupportsFuelCalculations => activeVehicle?.VehicleType == VehicleType.LightDuty && (
            activeVehicle.PowertrainType == PowertrainType.ICE || activeVehicle.PowertrainType == PowertrainType.HEV || activeVehicle.PowertrainType == PowertrainType.PHEV || activeVehicle.PowertrainType == PowertrainType.EREV
        );

        /// <summary>
        /// True only for a light duty vehicle with a traction battery: EV, HEV, PHEV or EREV. The
        /// hybrids are true here and in SupportsFuelCalculations, while ICE is true only there.
        /// </summary>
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

        /// <summary>
        /// Also set by changeFuelCalculationTypeIfNotSupported, with the tracker paused, when the
        /// scan tool does not offer the current method.
        /// </summary>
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
        /// <summary>
        /// The text stays as typed, while the stored displacement comes from the service's
        /// ValidateAndBound, given the text, the current value and the bounds 50 to 20000. A change
        /// is marked whenever the text differs from before, even if the stored number ends up the
        /// same.
        /// </summary>
        public string EngineSize
        {
            get => engineSize;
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
        /// <summary>
        /// Same pattern as EngineSize, with bounds 1 to 300 for the vehicle's volumetric
        /// efficiency.
        /// </summary>
        public string VolumetricEfficiency
        {
            get => volumetricEfficiency;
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
        /// <summary>
        /// Same pattern, with bounds 1 to 600 for the tank capacity.
        /// </summary>
        public string FuelTankCapacity
        {
            get => fuelTankCapacity;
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
        /// <summary>
        /// Same pattern, with bounds 100 to 500 for brake specific fuel consumption.
        /// </summary>
        public string BrakeSpecificFuelConsumption
        {
            get => brakeSpecificFuelConsumption;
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
        /// <summary>
        /// Same pattern, with bounds 0 to 100; zero is inside the range, so a cost of zero can be
        /// stored.
        /// </summary>
        public string FuelCostPerUnit
        {
            get => fuelCostPerUnit;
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
        /// <summary>
        /// Same pattern as FuelCostPerUnit, with bounds 0 to 100, stored on the vehicle's
        /// EnergyCostPerkWh.
        /// </summary>
        public string ElectricEnergyCostPerkWh
        {
            get => electricEnergyCostPerkWh;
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
        /// <summary>
        /// Same pattern, with bounds 70 to 150 for the fuel economy scale factor.
        /// </summary>
        public string FuelEconomyScaleFactor
        {
            get => fuelEconomyScaleFactor;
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
        /// <summary>
        /// Same pattern, with bounds 70 to 150 for the speed scale factor.
        /// </summary>
        public string SpeedScaleFactor
        {
            get => speedScaleFactor;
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
        /// <summary>
        /// Same pattern, with bounds 0.05 to 2000 for the high voltage battery capacity.
        /// </summary>
        public string HighVoltageBatteryCapacity
        {
            get => highVoltageBatteryCapacity;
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

        /// <summary>
        /// Shows the grouping code of the vehicle's enhanced network, or the no-value text when the
        /// vehicle or its network is null. It goes through the EnhancedNetwork setter, so a
        /// different text marks the build changed unless the tracker is paused.
        /// </summary>
        void setEnhancedNetworkName(Vehicle vehicle)
        {
            if (vehicle != null)
            {
                var network = vehicle.EnhancedNetworkInfo;
                if (network != null)
                {
                    EnhancedNetwork = network.GroupingCode;
                    return;
                }
            }

            EnhancedNetwork = AppResources.VehiclesPage_NoValueText;
        }

        /// <summary>
        /// An async void event handler, so exceptions here are not returned to the service. It
        /// clears the network text first, refreshes every control only when the service now holds a
        /// different vehicle object, then applies the vehicle carried by the event and shows its
        /// network.
        /// </summary>
        private async void VehicleManagementService_ActiveVehicleChanged(object sender, VehicleEventArgs e)
        {
            EnhancedNetwork = null;
            var selecteVehicle = vehicleManagementService.GetActiveVehicle();
            if (activeVehicle != selecteVehicle)
            {
                activeVehicle = selecteVehicle;
                // SetAllControlValues runs on the thread pool here, unlike the direct await in
                // OnPageAppearingAsync.
                await Task.Run(SetAllControlValues);
            }

            await applyVehicle(e.SelectedVehicle);
            setEnhancedNetworkName(e.SelectedVehicle);
        }

        /// <summary>
        /// Raised when new enhanced diagnostic data is loaded. It re-checks for downloadable
        /// content, marks the build changed so the next save reapplies the vehicle, and shows the
        /// active vehicle's network name.
        /// </summary>
        private async void VehicleManagementService_NewEnhancedDiagnosticLoaded(object sender, EventArgs e)
        {
            await Task.Run(setAvailableEnhancedOptions);
            changeTracker.SetBuildChanged();
            setEnhancedNetworkName(this.activeVehicle);
        }


        /// <summary>
        /// True between the page's loaded and unloaded calls; AppPausedHandler saves only while it
        /// is set.
        /// </summary>
        private bool PageLoaded { get; set; }

        /// <summary>
        /// Subscribes before filling the controls, so a vehicle change during loading still reaches
        /// the handlers. The tracker is paused across applyVehicle and the network name, so the
        /// diagnostic state and network text they write do not count as user edits.
        /// </summary>
        public async Task OnPageAppearingAsync()
        {
            vehicleManagementService.ActiveVehicleChanged += VehicleManagementService_ActiveVehicleChanged;
            vehicleManagementService.NewEnhancedDiagnosticLoaded += VehicleManagementService_NewEnhancedDiagnosticLoaded;
            await SetAllControlValues();
            changeTracker.Pause();
            await applyVehicle(vehicleManagementService.GetActiveVehicle());
            setEnhancedNetworkName(vehicleManagementService.GetActiveVehicle());
            changeTracker.Resume();
        }

        /// <summary>
        /// Unsubscribes first, then saves pending edits; saveChanges does nothing when nothing
        /// changed or a save is already running.
        /// </summary>
        public async Task OnPageDisappearingAsync()
        {
            vehicleManagementService.ActiveVehicleChanged -= VehicleManagementService_ActiveVehicleChanged;
            vehicleManagementService.NewEnhancedDiagnosticLoaded -= VehicleManagementService_NewEnhancedDiagnosticLoaded;
            await saveChanges();
        }

        /// <summary>
        /// Only records that the page is loaded; the appearing and disappearing calls do the real
        /// work.
        /// </summary>
        public Task OnPageLoadedAsync()
        {
            PageLoaded = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Clears the loaded flag so a later app pause no longer triggers a save from this view
        /// model.
        /// </summary>
        public Task OnPageUnloadedAsync()
        {
            PageLoaded = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Closes the editor where it was opened as a modal page.
        /// </summary>
        public Task ClosePage() => navigationService.PopModalAsync();

        /// <summary>
        /// Shows the active vehicle's values; with no vehicle the editor shows its empty text, over
        /// a vehicle of this year that no profile holds.
        /// </summary>
        private async Task SetAllControlValues()
        {
            // Paused so that setting CanSelectMake and the other flags cannot mark edits.
            changeTracker.Pause();
            var vehicle = vehicleManagementService.GetActiveVehicle();
            // With no active vehicle, a new vehicle dated this year stands in so the bindings have
            // values to read.
            activeVehicle = vehicle ?? new Vehicle { Year = DateTime.Now.Year };
            HasActiveVehicle = vehicle != null;
            // Drives the empty view: true only when the service lists no vehicles at all.
            HasNoVehiclesInVehicleDatabase = vehicleManagementService.GetVehicles().Count == 0;
            Vin = activeVehicle.VIN;
            HasVin = !string.IsNullOrEmpty(Vin);
            // The backing fields are written directly rather than through their setters, so no
            // ValidateAndBound runs and no change is marked; the single announcement at the end
            // makes the page read them. A number such as 2.5 shows as its ToString text, "2.5".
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
            // Dropped so lists for the previous vehicle's year or type are never reused. It is
            // fetched again only with an active vehicle; otherwise make selection stays disabled.
            vehicleMakeDatabase = null;
            CanSelectMake = HasActiveVehicle;
            CanSelectModel = CanSelectOption = false;
            if (vehicleMakeDatabaseProvider != null && HasActiveVehicle)
            {
                vehicleMakeDatabase = await vehicleMakeDatabaseProvider.GetVehicleMakesAsync(activeVehicle.Year, activeVehicle.VehicleType, activeVehicle.UnitsType);
                // The text year is passed here, while the fetch above used the vehicle's integer
                // year.
                CanSelectModel = vehicleMakeDatabase.DoesMakeHaveModels(year, Make);
                CanSelectOption = vehicleMakeDatabase.DoesModelHaveOptions(year, Make, Model);
            }

            SetFuelLabels();
            // An empty property name tells the bindings that every property may have changed,
            // which covers the fields set above without notification.
            OnPropertyChanged(string.Empty);
            // Any edit flags still pending from before the refresh are discarded here, not saved.
            changeTracker.Reset();
            changeTracker.Resume();
        }

        /// <summary>
        /// Saves the edits of the active vehicle; a changed build has its enhanced diagnostics
        /// applied again.
        /// </summary>
        private async Task<bool> SaveActiveVehicle()
        {
            // Blocks saveChanges from starting a second save while this one runs; the finally
            // clears it even when saving throws, and the exception then reaches the caller.
            IsInProgress = true;
            try
            {
                vehicleManagementService.SaveVehicles();
                // A build change (network or enhanced data) has the active vehicle's diagnostics
                // reapplied after the save, with the tracker paused so that reapplying marks
                // nothing.
                if (changeTracker.BuildChanged)
                {
                    changeTracker.Pause();
                    await applyVehicle(vehicleManagementService.GetActiveVehicle());
                    changeTracker.Resume();
                }

                // Cleared only after a save that did not throw, so a failed save leaves the edit
                // flags set for the next attempt.
                changeTracker.Reset();
                return true;
            }
            finally
            {
                IsInProgress = false;
            }
        }

        /// <summary>
        /// Applies one edit to the cached vehicle, marks it, and raises the two support flags,
        /// because type, powertrain and year edits can change them. The edited property's own name
        /// is not raised here.
        /// </summary>
        private void updateActiveVehicleProperty(Action<Vehicle> update)
        {
            update(activeVehicle);
            changeTracker.SetChanged();
            OnPropertyChanged(nameof(SupportsFuelCalculations));
            OnPropertyChanged(nameof(SupportsEVTotalEnergyCalculations));
        }

        /// <summary>
        /// Resets the three fuel label texts from the resource strings; called after type or
        /// powertrain changes and on every refresh.
        /// </summary>
        private void SetFuelLabels()
        {
            FuelTankCapacityLabel = AppResources.FuelTankCapacityLabel;
            FuelCostPerUnitLabel = AppResources.FuelCostPerUnitLabel;
            ElectricEnergyCostPerkWhLabel = AppResources.ElectricEnergyCostPerkWhLabel;
        }

        /// <summary>
        /// The pickers shown again with the vehicle's type, powertrain and fuel figures.
        /// </summary>
        private Task updateAdvancedSettings()
        {
            // Raises the names of the type, powertrain and calculation method pickers, whose
            // setters do not raise them.
            OnPropertyChanged(nameof(VehicleType));
            OnPropertyChanged(nameof(PowertrainType));
            OnPropertyChanged(nameof(FuelCalculationMethod));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Offers the items in a selector, the ones of a group together (the selector here, a list
        /// of names, has no search); a choice other than the current one is handed to
        /// onNewValueSelected. Returns whether a choice was made.
        /// </summary>
        private async Task<bool> pickerSingleSelect<T>(IEnumerable<T> items, object currentName, string title, Func<T, Task> onNewValueSelected, Func<T, string> groupSelector = null, bool searchEnabled = true)
        {
            // Items are sorted by their group key, or by null for all when no group selector is
            // given; OrderBy keeps equal keys in their original order, so the list order is then
            // unchanged. Items that are already SingleOptionItem are used as they are; others are
            // wrapped with their ToString text as name.
            var options = items.OrderBy(item => groupSelector?.Invoke(item)).Select(item => item as SingleOptionItem ?? new SingleOptionItem(item.ToString(), item)).ToList();
            var selected = await dialogService.DisplaySingleOptionSelector(title, options);
            if (selected == null)
            {
                return false;
            }

            // The current choice is compared by name: its own name when it is a SingleOptionItem,
            // else its ToString. Picking "2019" while Year is "2019" calls no callback but still
            // returns true; cancelling returns false.
            var value = selected is T option ? option : (T)selected.Option;
            if (selected.Name != ((currentName as SingleOptionItem)?.Name ?? currentName?.ToString()))
            {
                await onNewValueSelected(value);
            }

            return true;
        }

        /// <summary>
        /// Lets callers pass a plain action; it is wrapped in a delegate that returns a completed
        /// task.
        /// </summary>
        private Task<bool> pickerSingleSelect<T>(IEnumerable<T> items, object currentName, string title, Action<T> onNewValueSelected, Func<T, string> groupSelector = null, bool searchEnabled = true) =>
            pickerSingleSelect(items, currentName, title, value => { onNewValueSelected(value); return Task.CompletedTask; }, groupSelector, searchEnabled);

        /// <summary>
        /// Applies the vehicle's enhanced diagnostics: those licensed for it are loaded from the
        /// extras on the device, and the editor offers what they hold, what may be bought and the
        /// PIDs the connected vehicle supports.
        /// </summary>
        private async Task applyVehicle(Vehicle vehicle)
        {
            if (vehicle != null)
            {
                // The purchase mark is computed from the service's licences for the vehicle's year
                // and make before any load is tried.
                vehicle.EnhancedPackPurchased = vehicleManagementService.HasLicensedEnhancedDiagnostics(vehicle.Year, vehicle.Make);
                try
                {
                    await enhancedDiagnosticService.LoadLicensedDiagnosticProvidersAsync(vehicleManagementService);
                    // LoadDiagnostic runs on the thread pool, with the vehicle's year, make, model
                    // and option.
                    await Task.Run(() => enhancedDiagnosticService.Manager.LoadDiagnostic(vehicle.Year, vehicle.Make, vehicle.Model, vehicle.Option, null));
                }
                catch (Exception ex)
                {
                    // Manufacturer data on the device that serve the vehicle but are not bought
                    // refuse it as not licensed: the extras offer them.
                    errorService.Logger?.AddMessage(new DebugMessage($"The vehicle's enhanced diagnostics were not loaded {ex.Message}", DebugMessageType.Information));
                }

                // Read back from the service after the attempt, so a failed load above yields
                // false here rather than stopping the method.
                vehicle.EnhancedDiagnostics = enhancedDiagnosticService.AreEnhancedDiagnosticsLoaded(vehicle);
            }

            // With a null vehicle both flags become false, while the SAE PID flag still follows
            // the scan tool.
            HasEnhancedDiagnostics = vehicle?.EnhancedDiagnostics == true;
            HasEnhancedDiagnosticsForPurchase = vehicle?.EnhancedPackPurchased == false;
            HasSupportedSaePids = scantool.IsOpen && scantool.PIDs.HasPIDSupport;
            OnPropertyChanged(nameof(HasEnhancedFeatureSelection));
            // Ends by asking for downloadable content, which only happens with an open CAN
            // connection.
            await setAvailableEnhancedOptions();
        }

        /// <summary>
        /// A network chosen for the vehicle is opened anew on the next connection to it.
        /// </summary>
        private void focusCommunicationSettingsChange() => vehicleManagementService.DisconnectEnhancedNetworkIfAlreadyConnected();

        /// <summary>
        /// Changes the network on the scan tool only; the vehicle's own network setting stays as it
        /// was.
        /// </summary>
        private void selectEnhancedNetwork(EnhancedNetwork network) => scantool.SelectEnhancedNetwork(network);

        /// <summary>
        /// Asks the user to set the connected adapter up again in the setup assistant, so that the
        /// features it supports are found.
        /// </summary>
        private async Task askToFixAdapterSetup(Action fixAdapterSetupSuccessful = null)
        {
            // The callback runs only after the user agrees and the setup assistant call returns; a
            // "no" leaves everything as it was.
            if (await dialogService.DisplayYesNoAlert(AppResources.AdapterSetupDialog_Title, AppResources.AdapterSetupDialog_Message))
            {
                await navigationService.View.OpenSetupAssistantAsync(false);
                fixAdapterSetupSuccessful?.Invoke();
            }
        }

        /// <summary>
        /// The vehicle's features to view: its enhanced networks and features, when its enhanced
        /// diagnostics are loaded, and the SAE PIDs it supports.
        /// </summary>
        private async Task displayViewAllFeaturesDialog()
        {
            // The network and feature entries are offered only when enhanced diagnostics are
            // flagged and the manager holds a diagnostic; the supported PIDs entry is always
            // offered. Choices are matched by their resource text, and cancelling matches none, so
            // nothing opens.
            var diagnostic = enhancedDiagnosticService.Manager?.Diagnostic;
            var choices = new List<string>();
            if (HasEnhancedDiagnostics && diagnostic != null)
            {
                choices.Add(AppResources.EnhancedNetworksText);
                choices.Add(AppResources.EnhancedFeaturesText);
            }

            choices.Add(AppResources.SupportedPidsTitle);
            var choice = await dialogService.DisplaySingleOptionSelector(AppResources.EnhancedDiagnosticsFeatures_DialogTitle, choices.Select(c => new SingleOptionItem(c, c)));
            if (choice?.Name == AppResources.EnhancedNetworksText)
            {
                await navigationService.VehicleEditor.OpenEnhancedNetworkViewerAsync(vehicleManagementService.GetActiveVehicle(), diagnostic);
            }
            else if (choice?.Name == AppResources.EnhancedFeaturesText)
            {
                await navigationService.VehicleEditor.OpenEnhancedFeatureViewerAsync(diagnostic);
            }
            else if (choice?.Name == AppResources.SupportedPidsTitle)
            {
                await viewSupportedSaePidsDialog();
            }
        }

        /// <summary>
        /// The SAE PIDs the vehicle's ECUs report as supported, read over the open connection.
        /// </summary>
        private async Task viewSupportedSaePidsDialog()
        {
            // With the connection closed, only an alert is shown; otherwise each ECU becomes one
            // group named by its key, listing the names of its supported PIDs.
            if (!scantool.IsOpen)
            {
                await dialogService.DisplayOKAlert(AppResources.SupportedPidsTitle, AppResources.SupportedPidsNotConnectedMessage);
                return;
            }

            await navigationService.VehicleEditor.OpenSupportedPidsViewerAsync(
                [.. scantool.PIDs.supportedPIDs.Select(ecu => new EcuSupportedItemsViewModel { Name = ecu.Key.ToString(), Items = [.. ecu.Value.Select(pid => pid.Name)] })]);
        }

        /// <summary>
        /// Saves first; it moves on only when saveChanges returns true, that is when no save was
        /// already running. The page pop is not awaited, and the vehicle selection appears after
        /// the main thread service's delay of 3000.
        /// </summary>
        [RelayCommand]
        async Task selectVehicle()
        {
            bool willSelectNewVehicle = await saveChanges();

            if (willSelectNewVehicle)
            {
                _ = navigationService.PopAsync();

                await mainThreadService.InvokeOnMainThreadWithDelay(3000);
                vehicleManagementService.DisplayVehicleSelection(false);
            }
        }

        /// <summary>
        /// Deletes the service's active vehicle only after the user confirms with its description
        /// shown, then lets the service choose the next vehicle to make active.
        /// </summary>
        [RelayCommand]
        async Task deleteVehicle()
        {
            var vehicle = vehicleManagementService.GetActiveVehicle();

            if (vehicle != null && await dialogService.DisplayYesNoAlert(AppResources.Vehicles_DeleteConfirmationDialogTitle, string.Format(AppResources.Vehicles_DeleteConfirmationText, vehicle.Description)))
            {
                vehicleManagementService.DeleteVehicle(vehicle);
                vehicleManagementService.SelectInitialVehicle();
            }
        }

        /// <summary>
        /// Three flags for pending edits. Pause is a single flag, not a count: any Resume ends it,
        /// including one inside a nested call. Reset clears both edit flags even while paused.
        /// </summary>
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
                    // A build change also counts as a change, so it alone is enough to make
                    // saveChanges save.
                    BuildChanged = ChangesMade = true;
                }
            }

            internal void Reset()
            {
                ChangesMade = BuildChanged = false;
            }
        }

        /// <summary>
        /// A picker item that carries a flag for an entry that is not listed.
        /// </summary>
        private class VehicleBuildOption : SingleOptionItem
        {
            internal bool IsNotListedOption { get; init; }
        }

        /// <summary>
        /// Saves pending edits, then opens manual VIN entry. On OK it leaves the page and shows the
        /// vehicle selection. Otherwise it restores a usable vehicle and brackets an update with
        /// the service's begin and complete calls.
        /// </summary>
        [RelayCommand]
        async Task addVehicle()
        {
            // Kept so the previous vehicle can be made active again when adding fails.
            var originalVehicle = activeVehicle;

            bool shouldContinue = await saveChanges();

            if (!shouldContinue)
            {
                return;
            }

            // Counted before VIN entry, so the fallback below knows whether any vehicle existed
            // when the add began.
            var numberOfVehicles = vehicleManagementService.GetVehicles().Count;
            var vinResult = await vehicleManagementService.ShowManualVinInputWindow(EntryPointType.AddVehicle);

            if (vinResult == OperationResult.OK)
            {
                _ = navigationService.PopAsync();

                vehicleManagementService.DisplayVehicleSelection(false);
                return;
            }

            // Add failed, reset to original active vehicle
            if (numberOfVehicles == 0)
            {
                // With no earlier vehicle, the placeholder's year, make, model and option become a
                // saved vehicle with an empty name, and the controls are refreshed to show it.
                var defaultVehicle = this.vehicleManagementService.AddNewVehicle("", activeVehicle.Year, activeVehicle.Make, activeVehicle.Model, activeVehicle.Option);

                this.vehicleManagementService.SetActiveVehicle(defaultVehicle);
                vehicleManagementService.SaveVehicles();
                await SetAllControlValues();
            }
            else
            {
                await vehicleManagementService.SetActiveVehicle(originalVehicle);
            }

            // Begin and complete are called with a 10 delay between them.
            vehicleManagementService.VehicleUpdateBegin();
            await Task.Delay(10);
            vehicleManagementService.VehicleUpdateComplete();
        }

        /// <summary>
        /// Saves, then leaves the page whatever the save returned.
        /// </summary>
        [RelayCommand]
        async Task showMenu()
        {
            await saveChanges();
            _ = navigationService.PopAsync();
        }

        /// <summary>
        /// Returns false only while a save is already running, which callers read as "do not
        /// continue"; returns true when nothing changed or the save finished.
        /// </summary>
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

        /// <summary>
        /// An async void handler: the save runs on the thread pool, and only while the page is
        /// loaded.
        /// </summary>
        public async void AppPausedHandler()
        {
            // Save current vehicle if user doesn't click save and instead pauses the app
            // To the user, it won't appear the vehicle was saved (no visual confirmation he would see)
            if (PageLoaded)
            {
                await Task.Run(saveChanges);
            }

        }

        /// <summary>
        /// Offers the year options built from the current year text; the chosen text goes through
        /// the Year setter, which updates the vehicle only for an integer.
        /// </summary>
        [RelayCommand]
        async Task selectYear()
        {
            await pickerSingleSelect(
                items: Year.GetYearOptions(),
                currentName: Year,
                searchEnabled: false,
                title: AppResources.YearDialog_Title,
                onNewValueSelected: value => Year = value
            );
        }

        [RelayCommand]
        async Task selectMake()
        {
            // Returns at once without an active vehicle, so the lazy fetch below always has a
            // vehicle to read.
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

            // The available makes are looked up by the text year; an empty list gives an alert
            // instead of a picker.
            var makeOptions = vehicleMakeDatabase.GetAvailableMakes(Year);

            if (makeOptions.Count == 0)
            {
                await dialogService.DisplayOKAlert(AppResources.MakeDialog_Title, AppResources.MakeDialog_NoOptionsMessage);
                return;
            }

            await pickerSingleSelect(
                items: makeOptions,
                currentName: Make,
                title: AppResources.MakeDialog_Title,
                onNewValueSelected: async value =>
                {
                    // A new make clears model and option, then updateModelAndOption recomputes
                    // which of the two can be picked for the new make.
                    Make = value;
                    Model = null;
                    Option = null;

                    await updateModelAndOption();
                });
        }

        [RelayCommand]
        async Task selectModel()
        {
            // CanSelectModel is set true only after the make database has been fetched, so the
            // database is not null past this check.
            if (!CanSelectModel)
            {
                return;
            }

            var modelOptions = vehicleMakeDatabase.GetAvailableModels(Year, Make);

            if (modelOptions.Count == 0)
            {
                await dialogService.DisplayOKAlert(AppResources.ModelDialog_Title, AppResources.ModelDialog_NoOptionsMessage);
                return;
            }

            await pickerSingleSelect(
                items: modelOptions,
                currentName: Model,
                title: AppResources.ModelDialog_Title,
                onNewValueSelected: async value =>
                {
                    // A new model clears the option, since options depend on the model.
                    Model = value;
                    Option = null;

                    await updateModelAndOption();
                });
        }

        [RelayCommand]
        async Task selectOption()
        {
            // Same guard as for models: options are only selectable once the database has reported
            // some for the current year, make and model.
            if (!CanSelectOption)
            {
                return;
            }

            var optionOptions = vehicleMakeDatabase.GetAvailableOptions(Year, Make, Model);

            if (optionOptions.Count == 0)
            {
                await dialogService.DisplayOKAlert(AppResources.OptionDialog_Title, AppResources.OptionDialog_NoOptionsMessage);
                return;
            }

            await pickerSingleSelect(
                items: optionOptions,
                currentName: Option,
                title: AppResources.OptionDialog_Title,
                onNewValueSelected: async value =>
                {
                    Option = value;

                    await updateModelAndOption();
                });
        }

        /// <summary>
        /// Recomputes the model and option flags from the database. When the vehicle carries
        /// manufacturer-optimized data, it fetches the manufacturer specs for the new make, model
        /// and option and copies them onto the vehicle.
        /// </summary>
        private async Task updateModelAndOption()
        {
            CanSelectModel = vehicleMakeDatabase.DoesMakeHaveModels(Year, Make);
            CanSelectOption = vehicleMakeDatabase.DoesModelHaveOptions(Year, Make, Model);

            if (activeVehicle.ManufacturerDataOptimized)
            {
                // Reset before fetching; the mark comes back only through the copy from the
                // fetched vehicle.
                activeVehicle.SetManufacturerOptimizedData(false);

                try
                {
                    var updatedVehicle = await vehicleManagementService.GetAddVehicleVinDecodeInfo(activeVehicle.Make, activeVehicle.Model, activeVehicle.Option);

                    if (updatedVehicle != null)
                    {
                        // These figures are written on the vehicle directly, without the bounds
                        // and change marks of the text setters.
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

                        // Displacement is taken only when it is valid and different; the
                        // EngineSize setter then runs it through the same 50 to 20000 bounds and
                        // marks a change.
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
                    errorService.Logger?.AddMessage(new DebugMessage($"Failed to get manufacturer vehicle specs {ex}", DebugMessageType.Information));
                }
            }
        }

        /// <summary>
        /// Offers every vehicle type except Unspecified. A new type is applied, the calculation
        /// method is checked against what the scan tool supports, and the pickers are raised again.
        /// </summary>
        [RelayCommand]
        async Task selectVehicleType()
        {
            await pickerSingleSelect(
                items: Enum.GetValues<VehicleType>().Where(a => a != VehicleType.Unspecified).ToArray(),
                currentName: VehicleType,
                title: AppResources.VehicleTypeHelpText,
                onNewValueSelected: async vehicleType =>
                {
                    VehicleType = vehicleType;

                    await changeFuelCalculationTypeIfNotSupported();

                    await updateAdvancedSettings();
                });
        }

        /// <summary>
        /// Offers every powertrain except Unspecified. After applying the choice and checking the
        /// calculation method, it shows the help text for that powertrain; a value without one
        /// gives an empty message.
        /// </summary>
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

                    var powertrainHelpSummaryText = powertrainType switch
                    {
                        PowertrainType.ICE => AppResources.PowertrainType_ICEHelpText,
                        PowertrainType.EV => AppResources.PowertrainType_EVHelpText,
                        PowertrainType.HEV => AppResources.PowertrainType_HEVHelpText,
                        PowertrainType.PHEV => AppResources.PowertrainType_PHEVHelpText,
                        PowertrainType.EREV => AppResources.PowertrainType_EREVHelpText,
                        _ => string.Empty
                    };

                    await changeFuelCalculationTypeIfNotSupported();

                    await dialogService.DisplayOKAlert(AppResources.PowertrainType, powertrainHelpSummaryText);

                    await updateAdvancedSettings();
                });
        }

        /// <summary>
        /// Switches to the first method the scan tool offers when the current one is not among
        /// them, or to the enum default when none is offered. The tracker is paused so this
        /// automatic switch alone marks no edit, and the user is told of the change.
        /// </summary>
        private async Task changeFuelCalculationTypeIfNotSupported()
        {
            var methods = AppExtensions.GetFuelCalculationMethods(scantool.FuelCalculationMethods);

            if (!methods.Contains(activeVehicle.FuelRateCalculationMethod))
            {
                changeTracker.Pause();
                FuelCalculationMethod = methods.FirstOrDefault();
                changeTracker.Resume();
                await dialogService.DisplayOKAlert(AppResources.CalculationMethodDialog_Title, AppResources.CalculationMethodDialog_AutoChangeMessage);
            }
        }

        /// <summary>
        /// Returns false only when the user declines. On agreement, the active vehicle is deleted.
        /// If it was the only vehicle, the service picks the initial vehicle; otherwise the first
        /// remaining vehicle becomes active, or the initial one when none remains.
        /// </summary>
        private async Task<bool> askToCreateNewVehicle()
        {
            // Send user to add vehicle screen
            if (!await dialogService.DisplayYesNoAlert(string.Empty, AppResources.AddVehicle_UserConfiguredDynamicParamsRecommendationMessage))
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
            // Handles one answer: it detaches itself first, then sets the downloadable flag with
            // the tracker paused so the flag marks no edit.
            void hasUpdateHandler(object sender, HasUpdateArgs args)
            {
                vehicleManagementService.CheckForEnhancedDiagnosticsUpdate -= hasUpdateHandler;
                this.changeTracker.Pause();
                this.HasDownloadableEnhancedDiagnosticContent = args.HasUpdate;
                this.changeTracker.Resume();
            }

            // The check is requested only with an open CAN connection; without one the
            // downloadable flag keeps its value.
            if (scantool.IsOpen && scantool.Settings.Protocol.IsCAN())
            {
                this.changeTracker.Pause();
                
                vehicleManagementService.CheckForEnhancedDiagnosticsUpdate -= hasUpdateHandler;
                vehicleManagementService.CheckForEnhancedDiagnosticsUpdate += hasUpdateHandler;
                vehicleManagementService.RequestCheckForEnhancedDiagnosticsUpdate();

                this.changeTracker.Resume();
            }
        }

        /// <summary>
        /// Lists every enhanced network option, grouped by protocol text, with the vehicle's own
        /// network as the current choice.
        /// </summary>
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
                title: AppResources.EnhancedNetworkDialog_Title,
                onNewValueSelected: a =>
                {
                    // A different network is stored on the vehicle, any open enhanced connection
                    // is dropped, and the build is marked changed so saving reapplies the vehicle.
                    if (vehicleManagementService.GetActiveVehicle().EnhancedNetworkInfo != a.EnhancedNetwork)
                    {
                        vehicleManagementService.GetActiveVehicle().SetEnhancedNetwork(a.EnhancedNetwork);
                        focusCommunicationSettingsChange();
                        changeTracker.SetBuildChanged();
                    }
                });

            // Runs whether or not a choice was made, so the shown name always follows the
            // vehicle's network.
            setEnhancedNetworkName(vehicleManagementService.GetActiveVehicle());
        }

        [RelayCommand]
        async Task displayEnhancedNetworks()
        {
            var vehicle = vehicleManagementService.GetActiveVehicle();
            var enhancedProtocol = scantool.Settings.Protocol;

            // Refused when the scan tool's protocol is not CAN, or when the vehicle has neither
            // loaded diagnostics nor a purchased pack and the init fallback is not allowed. A
            // vehicle on CAN with a purchased pack passes even without loaded diagnostics.
            if (!enhancedProtocol.IsCAN() || (!vehicle.EnhancedDiagnostics && !vehicle.EnhancedPackPurchased && !EnhancedHelpers.AllowEnhancedInitFallback))
            {
                await dialogService.DisplayOKAlert(AppResources.EnhancedNetworkDialog_Title, AppResources.EnhancedNetworkNotOnCanBus_DialogMessage);
                return;
            }

            if (!await dialogService.DisplayYesNoAlert(AppResources.EnhancedNetworkDialog_Title, AppResources.EnhancedNetwork_SelectionExplanationMessage))
            {
                return;
            }

            // When the vehicle names a grouping, only networks with that grouping code are
            // offered; an empty grouping offers all of them.
            var enhancedNetworkGroupingCode = vehicle.VehicleAttributes.EnhancedNetworkGrouping;

            var networks = vehicleManagementService.EnhancedNetworkOptions
                .Where(a => string.IsNullOrEmpty(enhancedNetworkGroupingCode) || a.GroupingCode == enhancedNetworkGroupingCode)
                .Select(a => new EnhancedNetworkOption(a))
                .ToList();

            var confirmed = await pickerSingleSelect(
                items: networks.ToList(),
                currentName: scantool.GetSelectedEnhancedNetwork(),
                groupSelector: a => a.ProtocolText,
                searchEnabled: true,
                title: AppResources.EnhancedNetworkDialog_Title,
                onNewValueSelected: a => selectEnhancedNetwork(a.EnhancedNetwork)
            );

            // Any confirmed choice, even the current network, is followed by the service's
            // enhanced init and quiet mode; the chosen network is set on the scan tool only, not
            // on the vehicle.
            if (confirmed)
            {
                await vehicleManagementService.EnhancedInitAndQuietModeAsync();
            }
        }

        /// <summary>
        /// Shows one outcome in this order: downloadable content while connected, then the full
        /// features dialog, then one of three messages.
        /// </summary>
        [RelayCommand]
        async Task displayEnhancedFeatures()
        {
            // Left out (README): the SDF adapter's SLCAN check needs that adapter, its setup tool and CAN
            // logging settings, which this program has nowhere.
            //if (scantool.IsOpen && scantool.CurrentDevice.IsSdf && loggingManager.CurrentSettingsFile.IsCAN() && scantool.AdapterSetupTool.TestSlcanVanity())
            //{
            //    await askToFixAdapterSetup();
            //    return;
            //}

            string message;
            // The flags are copied first so every branch below tests the same snapshot.
            var hasEnhancedDiagnostics = this.HasEnhancedDiagnostics;
            var hasEnhancedDiagnosticsForPurchase = this.HasEnhancedDiagnosticsForPurchase;
            var hasDownloadableEnhancedDiagnosticContent = this.hasDownloadableEnhancedDiagnosticContent;
            var hasSupportedSaePids = this.hasSupportedSaePids;

            // Downloadable content wins over everything else, but only while the scan tool is
            // connected.
            if (scantool.IsConnected && hasDownloadableEnhancedDiagnosticContent)
            {
                displayEnhancedDiagnosticDownloadable_DisplayMessage();
                return;
            }
            else if (hasEnhancedDiagnostics && hasSupportedSaePids)
            {
                // For example, with diagnostics loaded and SAE PIDs supported, the full features
                // dialog opens; with diagnostics loaded but no PIDs, only the advanced data
                // message is shown.
                await displayViewAllFeaturesDialog();
            }
            else if (hasEnhancedDiagnostics && !hasSupportedSaePids)
            {
                message = mainThreadService.InvokeOnMainThread(() => AppResources.EnhancedDiagnostics_DiscoveredAdvancedDataMessage);

                await dialogService.DisplayOKAlert(AppResources.EnhancedDiagnosticsFeatures_DialogTitle, message);
            }
            else if (!hasEnhancedDiagnostics && !hasEnhancedDiagnosticsForPurchase && hasSupportedSaePids)
            {
                // This message appears only when nothing enhanced is loaded or for sale but SAE
                // PIDs are supported; every other mix falls through to the not-available message.
                message = mainThreadService.InvokeOnMainThread(() => AppResources.Advanced_DiagnosticsForVehicleMessage);
                await dialogService.DisplayOKAlert(AppResources.EnhancedDiagnosticsFeatures_DialogTitle, message);
            }
            else
            {
                message = mainThreadService.InvokeOnMainThread(() => AppResources.EnhancedDiagnosticsFeatures_NotAvailableMessage);
                await dialogService.DisplayOKAlert(AppResources.EnhancedDiagnosticsFeatures_DialogTitle, message);
            }
        }

        /// <summary>
        /// Downloadable content while connected comes first. Otherwise supported PIDs open the full
        /// features dialog, and without them the PID viewer path is taken, which alerts when the
        /// scan tool is closed.
        /// </summary>
        [RelayCommand]
        async Task displaySupportedSaePids()
        {
            // Left out (README): the SDF adapter's SLCAN check needs that adapter, its setup tool and CAN
            // logging settings, which this program has nowhere.
            //if (scantool.IsOpen && scantool.CurrentDevice.IsSdf && loggingManager.CurrentSettingsFile.IsCAN() && scantool.AdapterSetupTool.TestSlcanVanity())
            //{
            //    await askToFixAdapterSetup();
            //    return;
            //}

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

        /// <summary>
        /// A chain of three steps. A "yes" registers a download click handler and opens the manage
        /// files page; that click swaps the handler for one on two download-state events; the first
        /// of those shows a message and detaches both.
        /// </summary>
        private void displayEnhancedDiagnosticDownloadable_DisplayMessage()
        {
            void homePageDownloadAvailableEventHandler(object sender, EventArgs e)
            {
                mainThreadService.BeginInvokeOnMainThread(
                    () =>
                    {
                        var message = AppResources.EnhancedContent_DownloadableContentMessage;
                        // The alert is not awaited, so the handlers below are removed before the
                        // user closes it.
                        dialogService.DisplayOKAlert(AppResources.EnhancedDiagnosticsFeatures_DialogTitle, message);
                    },
                    DispatchPriority.Background);

                enhancedDiagnosticService.EnhancedDiagnosticDownloadStateChanged -= homePageDownloadAvailableEventHandler;
                vehicleManagementService.HomePage_DownloadAvailableStateChanged -= homePageDownloadAvailableEventHandler;
            }

            void manageFilesPage_DownloadDiagnosticContentClicked(object sender, EventArgs e)
            {
                // Detaches through the stored field, the same instance that was added, so this
                // handler runs only for one click.
                vehicleManagementService.ManageFilesPage_DownloadDiagnosticContentClicked -= downloadDiagnosticContentClickedHandler;

                enhancedDiagnosticService.EnhancedDiagnosticDownloadStateChanged += homePageDownloadAvailableEventHandler;
                vehicleManagementService.HomePage_DownloadAvailableStateChanged += homePageDownloadAvailableEventHandler;
            }

            // The dialog is built on the main thread and then shown from a second main-thread
            // dispatch, at normal priority.
            mainThreadService.BeginInvokeOnMainThread(
                    () =>
                    {
                        var message = mainThreadService.InvokeOnMainThread(() => $"{AppResources.EnhancedDiagnostics_DownloadableDataMessage} {AppResources.EnhancedDiagnostics_InstructionMessage}");
                        mainThreadService.BeginInvokeOnMainThread(
                            async () =>
                            {
                                if (await dialogService.DisplayYesNoAlert(AppResources.EnhancedDiagnosticsFeatures_DialogTitle, message))
                                {
                                    // The handler is created once and reused; removing it before
                                    // adding keeps one subscription even when the user agrees more
                                    // than once.
                                    downloadDiagnosticContentClickedHandler ??= manageFilesPage_DownloadDiagnosticContentClicked;
                                    this.vehicleManagementService.ManageFilesPage_DownloadDiagnosticContentClicked -= downloadDiagnosticContentClickedHandler;
                                    this.vehicleManagementService.ManageFilesPage_DownloadDiagnosticContentClicked += downloadDiagnosticContentClickedHandler;
                                    this.vehicleManagementService.NavigateToManageFiles();
                                }
                            },
                            DispatchPriority.Normal);
                    },
                    DispatchPriority.Normal);
        }

        /// <summary>
        /// Opens the service's upgrade page; nothing here waits for the page or reads a result.
        /// </summary>
        [RelayCommand]
        async Task openPurchaseExtrasPage()
        {
            vehicleManagementService.OpenPage(PageLink.Upgrade);
            await Task.CompletedTask;
        }

        [RelayCommand]
        async Task checkForEnhancedSupport()
        {
            // When the init fallback is allowed, the VIN is copied as well; the copy command is
            // started without being awaited.
            if (EnhancedHelpers.AllowEnhancedInitFallback)
            {
                copyVinCommand.Execute(null);
            }

            // The adapter setup is offered only with an open connection. After the assistant
            // returns, the build is marked changed so the next save reapplies the vehicle's
            // diagnostics.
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
            // Does nothing without a VIN. A successful copy shows a toast, and a failed one shows
            // the clipboard's error text in an alert.
            if (string.IsNullOrEmpty(Vin))
            {
                return;
            }

            var result = await clipboardService.SetTextAsync(Vin);

            if (result.IsSuccess)
            {
                await dialogService.DisplayToast(AppResources.ClipboardDialog_SuccessMessage);
                return;
            }

            await dialogService.DisplayOKAlert(string.Empty, result.Error);
        }
    }
}
