/*
 * Holds a catalogue of vehicle info types. Each one is a read-only property that returns an
 * InfoType built on first read through its own Lazy<InfoType> field and reused after that. A
 * static Instance property hands out one shared catalogue held in a private static field. Locate
 * searches the public InfoType properties by reflection for the entry whose Number equals a given
 * value. Two private nested static classes, Names and ValueNames, hold the text for the info types
 * and for their individual readings, using the same identifiers as the properties where they
 * match. Because each property forces its Lazy when read, a Locate call builds every entry it
 * passes over before it finds a match.
 */
using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Apart from the static _instance, the only state is the readonly Lazy fields, so the set of
    /// entries is fixed once an object exists and only the moment each InfoType is created varies.
    /// A readonly field can be assigned only in a constructor or field initializer of this class,
    /// so that is where each property's InfoType factory has to be chosen. The class is not sealed,
    /// so a subclass could declare more InfoType properties, and Locate, which reflects over
    /// GetType(), would search those too.
    /// </summary>
    public class InfoTypes
    {
        /// <summary>
        /// Each Lazy&lt;InfoType&gt; field backs the public property named the same without the
        /// leading underscore. The InfoType is created the first time that property reads Value,
        /// and the same object comes back on every later read, so callers may compare entries by
        /// reference. An exception thrown while creating a value surfaces from the property read
        /// that triggered it, and from Locate if Locate was the reader.
        /// </summary>
        readonly Lazy<InfoType> _EngineSerialNumber;
        readonly Lazy<InfoType> _ExhaustRegulationOrTypeApprovalNumber;
        /// <summary>
        /// ExhaustRegulationOrTypeApprovalNumber and ProtocolIdentification have the same text in
        /// Names and ValueNames, while EngineSerialNumber has a value text different from its type
        /// text. Code that tells a type from its value by label cannot rely on the two strings
        /// differing.
        /// </summary>
        readonly Lazy<InfoType> _ProtocolIdentification;

        readonly Lazy<InfoType> _WWHOBDGTRNumber;

        /// <summary>
        /// From here through the Eco-Driver entry, the ValueNames labels mark their window with a
        /// trailing 'Recent' or 'Lifetime', with or without a colon. The HD/GHG group below uses
        /// '(Active)', '(Stored)' and '(Lifetime)' instead, so no single suffix rule separates
        /// windows across the whole catalogue.
        /// </summary>
        readonly Lazy<InfoType> _FueledEngineOperationIgnitionCycleCounter;
        readonly Lazy<InfoType> _CertificationTestGroupEngineFamilyNumber;
        /// <summary>
        /// FueledEngineOperationIgnitionCycleCounter, CertificationTestGroupEngineFamilyNumber,
        /// DistanceTraveledSinceEvapMonitoringDecision and
        /// ApplicableMotorcycleCategoryForTypeApproval each have a ValueNames field of the same
        /// identifier and the same text as their Names field. The operation-data fields that follow
        /// have no such same-named value field.
        /// </summary>
        readonly Lazy<InfoType> _DistanceTraveledSinceEvapMonitoringDecision;
        readonly Lazy<InfoType> _ApplicableMotorcycleCategoryForTypeApproval;
        /// <summary>
        /// The four VehicleOperationData fields have no ValueNames field with their own identifier.
        /// Their readings appear there instead as Recent/Lifetime pairs, one pair per quantity:
        /// ignition counters, engine run and idle time, distance, fuel, positive kinetic energy,
        /// engine output energy and propulsion-active time.
        /// </summary>
        readonly Lazy<InfoType> _VehicleOperationDataEngineRunIdleTime;
        readonly Lazy<InfoType> _VehicleOperationDataDistanceFuelUsed;
        /// <summary>
        /// PKEEOE and PSA stay as written in the identifiers. Their Names text keeps the form
        /// 'Vehicle Operation Data- ' with a hyphen directly after 'Data', so a lookup by text must
        /// reproduce that spacing exactly.
        /// </summary>
        readonly Lazy<InfoType> _VehicleOperationDataPKEEOE;
        readonly Lazy<InfoType> _VehicleOperationDataPSA;
        /// <summary>
        /// The three light-duty plugin hybrid fields have HD/GHG twins further down whose Names
        /// text adds only the 'HD/GHG ' prefix. They are separate fields and properties, so reading
        /// one never creates the other.
        /// </summary>
        readonly Lazy<InfoType> _PluginHybridVehicleDistanceData;
        readonly Lazy<InfoType> _PluginHybridVehicleFuelData;
        readonly Lazy<InfoType> _PluginHybridVehicleGridData;
        /// <summary>
        /// ActiveAerodynamicFeatures1 to 3 are separate numbered fields. ValueNames holds timer
        /// labels for grille air shutters A and B, a ride-height control and aerodynamic features 1
        /// and 2, each with Timer 1 and Timer 2 in Recent and Lifetime forms. That gives 2 timers ×
        /// 2 windows = 4 labels per device.
        /// </summary>
        readonly Lazy<InfoType> _ActiveAerodynamicFeatures1OffCycleCreditVehicleData;
        readonly Lazy<InfoType> _ActiveAerodynamicFeatures2OffCycleCreditVehicleData;
        readonly Lazy<InfoType> _ActiveAerodynamicFeatures3OffCycleCreditVehicleData;
        /// <summary>
        /// ValueNames offers four numbered driver-selectable mode timers, each with a Recent and a
        /// Lifetime label, eight labels in total. A plain Eco-Driver mode timer pair sits just
        /// before them with its own identifiers.
        /// </summary>
        readonly Lazy<InfoType> _DriverSelectableOperatingModesOffCycleCreditVehicleData;
        /// <summary>
        /// ValueNames holds three Recent/Lifetime timer pairs whose text covers the stop-start and
        /// coasting activities named in this entry's Names text: idle stop-start, engine-running
        /// coasting and engine-off coasting, six labels in all.
        /// </summary>
        readonly Lazy<InfoType> _RunTimeForStopStartAndCoastingOffCycleCreditVehicleData;
        /// <summary>
        /// ValueNames has Enabled and Utilized counters for driver coaching technologies 1 to 3,
        /// each in Recent and Lifetime form, so the set holds 3 × 2 × 2 = 12 labels.
        /// </summary>
        readonly Lazy<InfoType> _DriverCoachingTechnologyOffCycleCreditVehicleData;
        /// <summary>
        /// The warmup labels in ValueNames split into an engine timer and a transmission timer,
        /// each as a Recent then Lifetime pair, four labels in all.
        /// </summary>
        readonly Lazy<InfoType> _ActivePowertrainWarmupFeaturesOffCycleCreditVehicleData;
        /// <summary>
        /// Technologies 1 to 5 are five fixed fields rather than an indexed list. Each has four
        /// ValueNames timer labels (Timer 1 and Timer 2, Recent and Lifetime), giving 5 × 4 = 20
        /// labels whose identifiers begin with ActiveOffCycleCreditTechnology.
        /// </summary>
        readonly Lazy<InfoType> _OffCycleCreditTechnology1VehicleData;
        readonly Lazy<InfoType> _OffCycleCreditTechnology2VehicleData;
        readonly Lazy<InfoType> _OffCycleCreditTechnology3VehicleData;
        readonly Lazy<InfoType> _OffCycleCreditTechnology4VehicleData;
        readonly Lazy<InfoType> _OffCycleCreditTechnology5VehicleData;
        /// <summary>
        /// The Eco-Driver off-cycle entry differs from DriverSelectableOperatingModes. Its
        /// ValueNames labels separate an Enabled timer from an Active timer, each in Recent and
        /// Lifetime form, and neither of those identifiers collides with the plain
        /// EcoDriverSelectableModeTimer pair.
        /// </summary>
        readonly Lazy<InfoType> _EcoDriverSelectableOperatingModesOffCycleCreditVehicleData;

        /// <summary>
        /// The HD/GHG fields use three windows, Active, Stored and Lifetime, rather than Recent and
        /// Lifetime. Each window is split into Data 1 and Data 2, giving 3 × 2 = 6 data fields
        /// before the PSA entry.
        /// </summary>
        readonly Lazy<InfoType> _HDGHGActive100HourData1;
        readonly Lazy<InfoType> _HDGHGActive100HourData2;
        readonly Lazy<InfoType> _HDGHGStored100HourData1;
        readonly Lazy<InfoType> _HDGHGStored100HourData2;
        readonly Lazy<InfoType> _HDGHGLifetimeData1;
        readonly Lazy<InfoType> _HDGHGLifetimeData2;
        /// <summary>
        /// ValueNames has total, idle and 'Urban' propulsion-active time labels in the three
        /// windows, 3 × 3 = 9 labels. The word Urban is wrapped in single quotes inside those
        /// strings, so matching code must include the quotes.
        /// </summary>
        readonly Lazy<InfoType> _HDGHGPSAData;
        /// <summary>
        /// The HD/GHG plugin hybrid fields mirror the light-duty ones. Their ValueNames labels give
        /// the charge-depleting and charge-increasing distance, fuel and grid-energy quantities in
        /// Active, Stored and Lifetime form instead of Recent and Lifetime.
        /// </summary>
        readonly Lazy<InfoType> _HDGHGPluginHybridVehicleDistanceData;
        readonly Lazy<InfoType> _HDGHGPluginHybridVehicleFuelData;
        readonly Lazy<InfoType> _HDGHGPluginHybridVehicleGridData;
        /// <summary>
        /// Stop-start, automatic engine shutdown and waste heat recovery each get a field of their
        /// own, unlike the numbered technologies below, which are packed two to a field.
        /// </summary>
        readonly Lazy<InfoType> _HDGHGActiveTechnologyStopStart;
        readonly Lazy<InfoType> _HDGHGActiveTechnologyAutomaticEngineShutdown;
        readonly Lazy<InfoType> _HDGHGActiveTechnologyWasteHeatRecovery;
        /// <summary>
        /// Numbered active technologies come two per field, from 1 and 2 up to 15 and 16.
        /// Technology n sits in the field whose pair starts at n when n is odd and at n − 1 when n
        /// is even, so technology 10 lives in HDGHGActiveTechnology9AndActiveTechnology10.
        /// ValueNames gives each technology six labels (time and distance in three windows), so 16
        /// technologies give 96 labels.
        /// </summary>
        readonly Lazy<InfoType> _HDGHGActiveTechnology1AndActiveTechnology2;
        readonly Lazy<InfoType> _HDGHGActiveTechnology3AndActiveTechnology4;
        readonly Lazy<InfoType> _HDGHGActiveTechnology5AndActiveTechnology6;
        readonly Lazy<InfoType> _HDGHGActiveTechnology7AndActiveTechnology8;
        readonly Lazy<InfoType> _HDGHGActiveTechnology9AndActiveTechnology10;
        readonly Lazy<InfoType> _HDGHGActiveTechnology11AndActiveTechnology12;
        readonly Lazy<InfoType> _HDGHGActiveTechnology13AndActiveTechnology14;
        readonly Lazy<InfoType> _HDGHGActiveTechnology15AndActiveTechnology16;
        /// <summary>
        /// The NOx binning fields form a grid of six quantities (engine-out NOx mass, tailpipe NOx
        /// mass, engine output energy, distance, engine run time and vehicle fuel consumption).
        /// That grid repeats over the 100-hour Active and Stored windows, twelve fields, and
        /// lifetime sets follow. Their Names and ValueNames texts are identical string for string.
        /// </summary>
        readonly Lazy<InfoType> _NOxBinning100HourNOxMassEngineOutBinsActive;
        readonly Lazy<InfoType> _NOxBinning100HourNOxMassTailpipeBinsActive;
        readonly Lazy<InfoType> _NOxBinning100HourEngineOutputEnergyBinsActive;
        readonly Lazy<InfoType> _NOxBinning100HourDistanceTraveledBinsActive;
        readonly Lazy<InfoType> _NOxBinning100HourEngineRunTimeBinsActive;
        readonly Lazy<InfoType> _NOxBinning100HourVehicleFuelConsumptionBinsActive;
        /// <summary>
        /// The Stored fields repeat the Active ones in the same order. Moving a caller from one
        /// window to the other changes only the Active/Stored suffix of the name.
        /// </summary>
        readonly Lazy<InfoType> _NOxBinning100HourNOxMassEngineOutBinsStored;
        readonly Lazy<InfoType> _NOxBinning100HourNOxMassTailpipeBinsStored;
        readonly Lazy<InfoType> _NOxBinning100HourEngineOutputEnergyBinsStored;
        readonly Lazy<InfoType> _NOxBinning100HourDistanceTraveledBinsStored;
        readonly Lazy<InfoType> _NOxBinning100HourEngineRunTimeBinsStored;
        readonly Lazy<InfoType> _NOxBinning100HourVehicleFuelConsumptionBinsStored;
        /// <summary>
        /// The lifetime NOx binning splits into two sets. Valid-NOx data has all six quantities,
        /// and engine-activity data has four, lacking both NOx mass quantities. The lifetime span
        /// therefore holds 6 + 4 = 10 fields, against 12 for the two 100-hour windows.
        /// </summary>
        readonly Lazy<InfoType> _NOxBinningValidNOxNOxMassEngineOutBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningValidNOxNOxMassTailpipeBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningValidNOxEngineOutputEnergyBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningValidNOxDistanceTraveledBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningValidNOxEngineRunTimeBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningValidNOxVehicleFuelConsumptionBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningEngineActivityEngineOutputEnergyBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningEngineActivityDistanceTraveledBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningEngineActivityEngineRunTimeBinsLifetime;
        readonly Lazy<InfoType> _NOxBinningEngineActivityVehicleFuelConsumptionBinsLifetime;
        /// <summary>
        /// The regeneration labels in ValueNames cover two runtime totals, start and finish
        /// odometer readings for the three most recent filter regeneration events, and a lifetime
        /// event counter: 2 + 3 × 2 + 1 = 9 labels.
        /// </summary>
        readonly Lazy<InfoType> _NOxPMRegenerationVehicleData;
        /// <summary>
        /// ValueNames holds two labels whose text matches engine ratings, rated power and rated
        /// speed, and has no field named EngineRatings.
        /// </summary>
        readonly Lazy<InfoType> _EngineRatings;
        /// <summary>
        /// MonitorActivityDenominator has the same identifier and the same text in Names and
        /// ValueNames. This is allowed because the two fields live in different nested classes.
        /// </summary>
        readonly Lazy<InfoType> _MonitorActivityDenominator;
        /// <summary>
        /// ValueNames has net amp-hours and net energy labels for a high voltage battery, and has
        /// no field named BatteryAccumulationData.
        /// </summary>
        readonly Lazy<InfoType> _BatteryAccumulationData;
        /// <summary>
        /// ValueNames has an OBD monitoring conditions counts label and a bare IgnitionCounter
        /// label with no window word. The latter is distinct from the IgnitionCounterRecent and
        /// IgnitionCounterLifetime labels at the top of ValueNames.
        /// </summary>
        readonly Lazy<InfoType> _InUsePerformanceDataForOBDonUDS;
        /// <summary>
        /// The two CSERS fields split one set of measures into current and EWMA forms. ValueNames
        /// lists ten measures, each once ending in ' -Current' and once in ' EWMA', twenty labels
        /// in all.
        /// </summary>
        readonly Lazy<InfoType> _DieselCSERSCurrentDriveCycleData;
        readonly Lazy<InfoType> _DieselCSERSHistoricalEWMAData;
        /// <summary>
        /// For these battery energy fields, each ValueNames label text is the Names text followed
        /// by ' : Recent' or ' : Lifetime'. For example, the lifetime label for net battery current
        /// reads 'Total Net Battery Current In Propulsion System Active Operation : Lifetime'.
        /// </summary>
        readonly Lazy<InfoType> _TotalNetBatteryCurrentInPropulsionSystemActiveOperation;
        readonly Lazy<InfoType> _TotalNetEnergyConsumedInPropulsionSystemActiveOperation;
        readonly Lazy<InfoType> _TotalEnergyIntoBatteryDuringPropulsionSystemActive;
        /// <summary>
        /// Three grid-energy fields keep total off-board charging apart from its direct-current and
        /// AC parts. They are independent entries, and nothing in this class relates their values
        /// to one another.
        /// </summary>
        readonly Lazy<InfoType> _TotalGridEnergyIntoBatteryDuringOffBoardCharging;
        readonly Lazy<InfoType> _TotalGridEnergyIntoBatteryFromOffBoardDirectCurrentCharging;
        readonly Lazy<InfoType> _TotalGridEnergyIntoBatteryFromOffBoardACCharging;
        /// <summary>
        /// This identifier and its Names text are the longest among the info types. The ValueNames
        /// labels append ' : Recent' or ' : Lifetime' to the same text.
        /// </summary>
        readonly Lazy<InfoType> _TotalBatteryEnergySuppliedToAnOffBoardUsageDuringPropulsionSystemNonActiveOperation;
        /// <summary>
        /// The two ZEV fields each have a Recent and a Lifetime label whose text keeps ' - ZEV'
        /// before the window suffix.
        /// </summary>
        readonly Lazy<InfoType> _PositiveKineticEnergyZEV;
        readonly Lazy<InfoType> _TotalDistanceTraveledZEV;
        /// <summary>
        /// Three average-temperature fields split by operating state (propulsion active, charging,
        /// vehicle off), each with a Recent/Lifetime label pair in ValueNames.
        /// </summary>
        readonly Lazy<InfoType> _AverageBatteryTemperatureDuringPropulsionSystemActive;
        readonly Lazy<InfoType> _AverageBatteryTemperatureDuringCharging;
        readonly Lazy<InfoType> _AverageBatteryTemperatureWhileVehicleOff;
        /// <summary>
        /// Each of the three time-at-temperature fields has six lifetime labels in ValueNames.
        /// These are below range 1, four between-range buckets (1–2, 2–3, 3–4, 4–5) and above range
        /// 5, since ranges numbered 1 to 5 make 5 + 1 = 6 buckets. No Recent labels exist for
        /// these.
        /// </summary>
        readonly Lazy<InfoType> _BatteryPackTimeAtTemperatureDuringPSALifetime;
        readonly Lazy<InfoType> _BatteryPackTimeAtTemperatureWithVehicleChargingLifetime;
        readonly Lazy<InfoType> _BatteryPackTimeAtTemperatureWithVehicleOffLifetime;
        /// <summary>
        /// One field covers both extremes. ValueNames splits it into separate Maximum and Minimum
        /// lifetime labels, with Maximum listed first although the Names text starts with the
        /// minimum.
        /// </summary>
        readonly Lazy<InfoType> _MinimumAndMaximumBatteryPackTemperatureLifetime;
        readonly Lazy<InfoType> _AverageBatteryPackTemperatureLifetime;
        /// <summary>
        /// ValueNames gives this event count a Recent and a Lifetime label in the ' : ' form.
        /// </summary>
        readonly Lazy<InfoType> _TotalNumberOfPropulsionSystemActiveEvents;
        /// <summary>
        /// The depth-of-discharge counters use ranges numbered 1 to 7, so each of the Recent and
        /// Lifetime fields has eight ValueNames labels: below 1, six between-range buckets and
        /// above 7. Both fields together have 16 labels.
        /// </summary>
        readonly Lazy<InfoType> _EnergyStorageSystemDepthOfDischargeCounterRecent;
        readonly Lazy<InfoType> _EnergyStorageSystemDepthOfDischargeCounterLifetime;
        /// <summary>
        /// ValueNames holds three 'Range Axis' labels, for time at temperature, cumulative state of
        /// charge and depth-of-discharge counting. These are the three kinds of bucketed data that
        /// appear elsewhere in ValueNames with 'Range n' labels.
        /// </summary>
        readonly Lazy<InfoType> _EnergyStorageSystemTrackingTables;
        /// <summary>
        /// ValueNames has three fuel cell quantities (fuel consumed, active time and energy
        /// generated), each with Recent and Lifetime labels, six in all.
        /// </summary>
        readonly Lazy<InfoType> _FuelCellSystemData;
        /// <summary>
        /// Five traction motors, A to E, get one field each and two ValueNames labels each, ten
        /// labels in all. No field exists for a letter outside A to E.
        /// </summary>
        readonly Lazy<InfoType> _ElectricTractionMotorATotalOutputEnergy;
        readonly Lazy<InfoType> _ElectricTractionMotorBTotalOutputEnergy;
        readonly Lazy<InfoType> _ElectricTractionMotorCTotalOutputEnergy;
        readonly Lazy<InfoType> _ElectricTractionMotorDTotalOutputEnergy;
        readonly Lazy<InfoType> _ElectricTractionMotorETotalOutputEnergy;
        /// <summary>
        /// From DateofManufactureOfVehicle to CertifiedUsableBatteryEnergyMeasured, each entry has
        /// one ValueNames label with text equal to its Names text. For the V2X distance entry that
        /// text leaves out the 'Energy Storage' that begins the identifier.
        /// </summary>
        readonly Lazy<InfoType> _DateofManufactureOfVehicle;
        readonly Lazy<InfoType> _EnergyStorageDistanceTraveledDuringV2XVirtualDistance;
        readonly Lazy<InfoType> _V2XRatio;
        readonly Lazy<InfoType> _CertifiedEnergyConsumption;
        readonly Lazy<InfoType> _ElapsedTimeSinceLastChargedByMoreThan50PercentSwingDays;
        readonly Lazy<InfoType> _CertifiedUsableBatteryEnergyMeasured;
        /// <summary>
        /// Six state-of-charge fields cross three operating states (propulsion active, charging and
        /// vehicle off) with Recent and Lifetime. Each has eight ValueNames labels over ranges 1 to
        /// 7, so 6 × 8 = 48 labels.
        /// </summary>
        readonly Lazy<InfoType> _EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSARecent;
        readonly Lazy<InfoType> _EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSALifetime;
        readonly Lazy<InfoType> _EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingRecent;
        readonly Lazy<InfoType> _EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingLifetime;
        readonly Lazy<InfoType> _EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffRecent;
        readonly Lazy<InfoType> _EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffLifetime;

        /// <summary>
        /// Backs the static Instance property and is shared by every caller on every thread. It is
        /// private and not readonly, so only code inside InfoTypes can assign it, and it holds null
        /// until that happens.
        /// </summary>
        static InfoTypes _instance;

        /// <summary>
        /// Each property returns its Lazy's Value, so the first read builds the InfoType and later
        /// reads return the cached one. Being public and declared exactly as InfoType is what lets
        /// Locate find these by reflection. Changing a property's declared type to anything else,
        /// even a subclass of InfoType, would drop it from Locate's search.
        /// </summary>
        public InfoType EngineSerialNumber => _EngineSerialNumber.Value;
        public InfoType ExhaustRegulationOrTypeApprovalNumber => _ExhaustRegulationOrTypeApprovalNumber.Value;
        public InfoType ProtocolIdentification => _ProtocolIdentification.Value;

        /// <summary>
        /// Reading one property touches no other Lazy, so a single read costs at most one InfoType
        /// creation however many entries the catalogue holds.
        /// </summary>
        public InfoType WWHOBDGTRNumber => _WWHOBDGTRNumber.Value;

        /// <summary>
        /// None of these properties takes parameters, which Locate depends on:
        /// PropertyInfo.GetValue(this) works only on non-indexed properties. An indexer of type
        /// InfoType added here would make that call throw.
        /// </summary>
        public InfoType FueledEngineOperationIgnitionCycleCounter => _FueledEngineOperationIgnitionCycleCounter.Value;
        public InfoType CertificationTestGroupEngineFamilyNumber => _CertificationTestGroupEngineFamilyNumber.Value;
        public InfoType DistanceTraveledSinceEvapMonitoringDecision => _DistanceTraveledSinceEvapMonitoringDecision.Value;
        public InfoType ApplicableMotorcycleCategoryForTypeApproval => _ApplicableMotorcycleCategoryForTypeApproval.Value;
        public InfoType VehicleOperationDataEngineRunIdleTime => _VehicleOperationDataEngineRunIdleTime.Value;
        public InfoType VehicleOperationDataDistanceFuelUsed => _VehicleOperationDataDistanceFuelUsed.Value;
        public InfoType VehicleOperationDataPKEEOE => _VehicleOperationDataPKEEOE.Value;
        public InfoType VehicleOperationDataPSA => _VehicleOperationDataPSA.Value;
        /// <summary>
        /// The light-duty plugin hybrid properties and their HD/GHG twins read different Lazy
        /// fields, so the two families are created and cached independently.
        /// </summary>
        public InfoType PluginHybridVehicleDistanceData => _PluginHybridVehicleDistanceData.Value;
        public InfoType PluginHybridVehicleFuelData => _PluginHybridVehicleFuelData.Value;
        public InfoType PluginHybridVehicleGridData => _PluginHybridVehicleGridData.Value;
        public InfoType ActiveAerodynamicFeatures1OffCycleCreditVehicleData => _ActiveAerodynamicFeatures1OffCycleCreditVehicleData.Value;
        public InfoType ActiveAerodynamicFeatures2OffCycleCreditVehicleData => _ActiveAerodynamicFeatures2OffCycleCreditVehicleData.Value;
        public InfoType ActiveAerodynamicFeatures3OffCycleCreditVehicleData => _ActiveAerodynamicFeatures3OffCycleCreditVehicleData.Value;
        public InfoType DriverSelectableOperatingModesOffCycleCreditVehicleData => _DriverSelectableOperatingModesOffCycleCreditVehicleData.Value;
        public InfoType RunTimeForStopStartAndCoastingOffCycleCreditVehicleData => _RunTimeForStopStartAndCoastingOffCycleCreditVehicleData.Value;
        public InfoType DriverCoachingTechnologyOffCycleCreditVehicleData => _DriverCoachingTechnologyOffCycleCreditVehicleData.Value;
        public InfoType ActivePowertrainWarmupFeaturesOffCycleCreditVehicleData => _ActivePowertrainWarmupFeaturesOffCycleCreditVehicleData.Value;
        /// <summary>
        /// A caller holding a technology number from 1 to 5 picks the property by name. There is no
        /// property for a number outside that range.
        /// </summary>
        public InfoType OffCycleCreditTechnology1VehicleData => _OffCycleCreditTechnology1VehicleData.Value;
        public InfoType OffCycleCreditTechnology2VehicleData => _OffCycleCreditTechnology2VehicleData.Value;
        public InfoType OffCycleCreditTechnology3VehicleData => _OffCycleCreditTechnology3VehicleData.Value;
        public InfoType OffCycleCreditTechnology4VehicleData => _OffCycleCreditTechnology4VehicleData.Value;
        public InfoType OffCycleCreditTechnology5VehicleData => _OffCycleCreditTechnology5VehicleData.Value;
        public InfoType EcoDriverSelectableOperatingModesOffCycleCreditVehicleData => _EcoDriverSelectableOperatingModesOffCycleCreditVehicleData.Value;

        /// <summary>
        /// Data 1 and Data 2 for each HD/GHG window are separate properties over separate Lazy
        /// fields. Reading HDGHGActive100HourData1 therefore leaves Data 2 unbuilt until Data 2 is
        /// read itself.
        /// </summary>
        public InfoType HDGHGActive100HourData1 => _HDGHGActive100HourData1.Value;
        public InfoType HDGHGActive100HourData2 => _HDGHGActive100HourData2.Value;
        public InfoType HDGHGStored100HourData1 => _HDGHGStored100HourData1.Value;
        public InfoType HDGHGStored100HourData2 => _HDGHGStored100HourData2.Value;
        public InfoType HDGHGLifetimeData1 => _HDGHGLifetimeData1.Value;
        public InfoType HDGHGLifetimeData2 => _HDGHGLifetimeData2.Value;
        public InfoType HDGHGPSAData => _HDGHGPSAData.Value;
        public InfoType HDGHGPluginHybridVehicleDistanceData => _HDGHGPluginHybridVehicleDistanceData.Value;
        public InfoType HDGHGPluginHybridVehicleFuelData => _HDGHGPluginHybridVehicleFuelData.Value;
        public InfoType HDGHGPluginHybridVehicleGridData => _HDGHGPluginHybridVehicleGridData.Value;
        public InfoType HDGHGActiveTechnologyStopStart => _HDGHGActiveTechnologyStopStart.Value;
        public InfoType HDGHGActiveTechnologyAutomaticEngineShutdown => _HDGHGActiveTechnologyAutomaticEngineShutdown.Value;
        public InfoType HDGHGActiveTechnologyWasteHeatRecovery => _HDGHGActiveTechnologyWasteHeatRecovery.Value;
        /// <summary>
        /// Each of these properties returns one InfoType covering two numbered technologies. To
        /// reach technology 12, a caller reads HDGHGActiveTechnology11AndActiveTechnology12, the
        /// pair whose first number is the odd one at or just below 12.
        /// </summary>
        public InfoType HDGHGActiveTechnology1AndActiveTechnology2 => _HDGHGActiveTechnology1AndActiveTechnology2.Value;
        public InfoType HDGHGActiveTechnology3AndActiveTechnology4 => _HDGHGActiveTechnology3AndActiveTechnology4.Value;
        public InfoType HDGHGActiveTechnology5AndActiveTechnology6 => _HDGHGActiveTechnology5AndActiveTechnology6.Value;
        public InfoType HDGHGActiveTechnology7AndActiveTechnology8 => _HDGHGActiveTechnology7AndActiveTechnology8.Value;
        public InfoType HDGHGActiveTechnology9AndActiveTechnology10 => _HDGHGActiveTechnology9AndActiveTechnology10.Value;
        public InfoType HDGHGActiveTechnology11AndActiveTechnology12 => _HDGHGActiveTechnology11AndActiveTechnology12.Value;
        public InfoType HDGHGActiveTechnology13AndActiveTechnology14 => _HDGHGActiveTechnology13AndActiveTechnology14.Value;
        public InfoType HDGHGActiveTechnology15AndActiveTechnology16 => _HDGHGActiveTechnology15AndActiveTechnology16.Value;
        /// <summary>
        /// In the NOx binning properties the window (Active, Stored or Lifetime) is the last word
        /// of the name. Switching a caller from active to stored 100-hour bins changes that suffix
        /// alone, with the same six quantities in the same order.
        /// </summary>
        public InfoType NOxBinning100HourNOxMassEngineOutBinsActive => _NOxBinning100HourNOxMassEngineOutBinsActive.Value;
        public InfoType NOxBinning100HourNOxMassTailpipeBinsActive => _NOxBinning100HourNOxMassTailpipeBinsActive.Value;
        public InfoType NOxBinning100HourEngineOutputEnergyBinsActive => _NOxBinning100HourEngineOutputEnergyBinsActive.Value;
        public InfoType NOxBinning100HourDistanceTraveledBinsActive => _NOxBinning100HourDistanceTraveledBinsActive.Value;
        public InfoType NOxBinning100HourEngineRunTimeBinsActive => _NOxBinning100HourEngineRunTimeBinsActive.Value;
        public InfoType NOxBinning100HourVehicleFuelConsumptionBinsActive => _NOxBinning100HourVehicleFuelConsumptionBinsActive.Value;
        public InfoType NOxBinning100HourNOxMassEngineOutBinsStored => _NOxBinning100HourNOxMassEngineOutBinsStored.Value;
        public InfoType NOxBinning100HourNOxMassTailpipeBinsStored => _NOxBinning100HourNOxMassTailpipeBinsStored.Value;
        public InfoType NOxBinning100HourEngineOutputEnergyBinsStored => _NOxBinning100HourEngineOutputEnergyBinsStored.Value;
        public InfoType NOxBinning100HourDistanceTraveledBinsStored => _NOxBinning100HourDistanceTraveledBinsStored.Value;
        public InfoType NOxBinning100HourEngineRunTimeBinsStored => _NOxBinning100HourEngineRunTimeBinsStored.Value;
        public InfoType NOxBinning100HourVehicleFuelConsumptionBinsStored => _NOxBinning100HourVehicleFuelConsumptionBinsStored.Value;
        /// <summary>
        /// The lifetime properties come in two families, ValidNOx and EngineActivity. Only ValidNOx
        /// has NOx mass properties, so a loop over quantities must not expect engine-out or
        /// tailpipe NOx mass under EngineActivity.
        /// </summary>
        public InfoType NOxBinningValidNOxNOxMassEngineOutBinsLifetime => _NOxBinningValidNOxNOxMassEngineOutBinsLifetime.Value;
        public InfoType NOxBinningValidNOxNOxMassTailpipeBinsLifetime => _NOxBinningValidNOxNOxMassTailpipeBinsLifetime.Value;
        public InfoType NOxBinningValidNOxEngineOutputEnergyBinsLifetime => _NOxBinningValidNOxEngineOutputEnergyBinsLifetime.Value;
        public InfoType NOxBinningValidNOxDistanceTraveledBinsLifetime => _NOxBinningValidNOxDistanceTraveledBinsLifetime.Value;
        public InfoType NOxBinningValidNOxEngineRunTimeBinsLifetime => _NOxBinningValidNOxEngineRunTimeBinsLifetime.Value;
        public InfoType NOxBinningValidNOxVehicleFuelConsumptionBinsLifetime => _NOxBinningValidNOxVehicleFuelConsumptionBinsLifetime.Value;
        public InfoType NOxBinningEngineActivityEngineOutputEnergyBinsLifetime => _NOxBinningEngineActivityEngineOutputEnergyBinsLifetime.Value;
        public InfoType NOxBinningEngineActivityDistanceTraveledBinsLifetime => _NOxBinningEngineActivityDistanceTraveledBinsLifetime.Value;
        public InfoType NOxBinningEngineActivityEngineRunTimeBinsLifetime => _NOxBinningEngineActivityEngineRunTimeBinsLifetime.Value;
        public InfoType NOxBinningEngineActivityVehicleFuelConsumptionBinsLifetime => _NOxBinningEngineActivityVehicleFuelConsumptionBinsLifetime.Value;
        public InfoType NOxPMRegenerationVehicleData => _NOxPMRegenerationVehicleData.Value;
        public InfoType EngineRatings => _EngineRatings.Value;
        public InfoType MonitorActivityDenominator => _MonitorActivityDenominator.Value;
        public InfoType BatteryAccumulationData => _BatteryAccumulationData.Value;
        public InfoType InUsePerformanceDataForOBDonUDS => _InUsePerformanceDataForOBDonUDS.Value;
        public InfoType DieselCSERSCurrentDriveCycleData => _DieselCSERSCurrentDriveCycleData.Value;
        public InfoType DieselCSERSHistoricalEWMAData => _DieselCSERSHistoricalEWMAData.Value;
        /// <summary>
        /// The battery-energy properties have no separate Recent and Lifetime members. Those
        /// windows appear only as ValueNames labels, unlike the NOx and HD/GHG groups, where the
        /// window is part of the property name.
        /// </summary>
        public InfoType TotalNetBatteryCurrentInPropulsionSystemActiveOperation => _TotalNetBatteryCurrentInPropulsionSystemActiveOperation.Value;
        public InfoType TotalNetEnergyConsumedInPropulsionSystemActiveOperation => _TotalNetEnergyConsumedInPropulsionSystemActiveOperation.Value;
        public InfoType TotalEnergyIntoBatteryDuringPropulsionSystemActive => _TotalEnergyIntoBatteryDuringPropulsionSystemActive.Value;
        public InfoType TotalGridEnergyIntoBatteryDuringOffBoardCharging => _TotalGridEnergyIntoBatteryDuringOffBoardCharging.Value;
        public InfoType TotalGridEnergyIntoBatteryFromOffBoardDirectCurrentCharging => _TotalGridEnergyIntoBatteryFromOffBoardDirectCurrentCharging.Value;
        public InfoType TotalGridEnergyIntoBatteryFromOffBoardACCharging => _TotalGridEnergyIntoBatteryFromOffBoardACCharging.Value;
        public InfoType TotalBatteryEnergySuppliedToAnOffBoardUsageDuringPropulsionSystemNonActiveOperation => _TotalBatteryEnergySuppliedToAnOffBoardUsageDuringPropulsionSystemNonActiveOperation.Value;
        public InfoType PositiveKineticEnergyZEV => _PositiveKineticEnergyZEV.Value;
        public InfoType TotalDistanceTraveledZEV => _TotalDistanceTraveledZEV.Value;
        public InfoType AverageBatteryTemperatureDuringPropulsionSystemActive => _AverageBatteryTemperatureDuringPropulsionSystemActive.Value;
        public InfoType AverageBatteryTemperatureDuringCharging => _AverageBatteryTemperatureDuringCharging.Value;
        public InfoType AverageBatteryTemperatureWhileVehicleOff => _AverageBatteryTemperatureWhileVehicleOff.Value;
        /// <summary>
        /// The time-at-temperature properties are split by operating state, not by temperature
        /// range. There is no property per range bucket; the buckets appear only as ValueNames
        /// labels.
        /// </summary>
        public InfoType BatteryPackTimeAtTemperatureDuringPSALifetime => _BatteryPackTimeAtTemperatureDuringPSALifetime.Value;
        public InfoType BatteryPackTimeAtTemperatureWithVehicleChargingLifetime => _BatteryPackTimeAtTemperatureWithVehicleChargingLifetime.Value;
        public InfoType BatteryPackTimeAtTemperatureWithVehicleOffLifetime => _BatteryPackTimeAtTemperatureWithVehicleOffLifetime.Value;
        public InfoType MinimumAndMaximumBatteryPackTemperatureLifetime => _MinimumAndMaximumBatteryPackTemperatureLifetime.Value;
        public InfoType AverageBatteryPackTemperatureLifetime => _AverageBatteryPackTemperatureLifetime.Value;
        public InfoType TotalNumberOfPropulsionSystemActiveEvents => _TotalNumberOfPropulsionSystemActiveEvents.Value;
        public InfoType EnergyStorageSystemDepthOfDischargeCounterRecent => _EnergyStorageSystemDepthOfDischargeCounterRecent.Value;
        public InfoType EnergyStorageSystemDepthOfDischargeCounterLifetime => _EnergyStorageSystemDepthOfDischargeCounterLifetime.Value;
        public InfoType EnergyStorageSystemTrackingTables => _EnergyStorageSystemTrackingTables.Value;
        public InfoType FuelCellSystemData => _FuelCellSystemData.Value;
        public InfoType ElectricTractionMotorATotalOutputEnergy => _ElectricTractionMotorATotalOutputEnergy.Value;
        public InfoType ElectricTractionMotorBTotalOutputEnergy => _ElectricTractionMotorBTotalOutputEnergy.Value;
        public InfoType ElectricTractionMotorCTotalOutputEnergy => _ElectricTractionMotorCTotalOutputEnergy.Value;
        public InfoType ElectricTractionMotorDTotalOutputEnergy => _ElectricTractionMotorDTotalOutputEnergy.Value;
        public InfoType ElectricTractionMotorETotalOutputEnergy => _ElectricTractionMotorETotalOutputEnergy.Value;
        /// <summary>
        /// The identifier reads 'Dateof' while the Names text reads 'Date Of'. A property name
        /// rebuilt from the text by removing spaces would not match any member.
        /// </summary>
        public InfoType DateofManufactureOfVehicle => _DateofManufactureOfVehicle.Value;
        public InfoType EnergyStorageDistanceTraveledDuringV2XVirtualDistance => _EnergyStorageDistanceTraveledDuringV2XVirtualDistance.Value;
        public InfoType V2XRatio => _V2XRatio.Value;
        public InfoType CertifiedEnergyConsumption => _CertifiedEnergyConsumption.Value;
        public InfoType ElapsedTimeSinceLastChargedByMoreThan50PercentSwingDays => _ElapsedTimeSinceLastChargedByMoreThan50PercentSwingDays.Value;
        public InfoType CertifiedUsableBatteryEnergyMeasured => _CertifiedUsableBatteryEnergyMeasured.Value;
        /// <summary>
        /// The six state-of-charge properties are the last InfoType members in the class. Their
        /// place at the end does not put them last in Locate's search, because reflection reports
        /// properties in no guaranteed order.
        /// </summary>
        public InfoType EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSARecent => _EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSARecent.Value;
        public InfoType EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSALifetime => _EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSALifetime.Value;
        public InfoType EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingRecent => _EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingRecent.Value;
        public InfoType EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingLifetime => _EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingLifetime.Value;
        public InfoType EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffRecent => _EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffRecent.Value;
        public InfoType EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffLifetime => _EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffLifetime.Value;

        /// <summary>
        /// Returns the shared catalogue without creating it, so callers get null until _instance
        /// has been assigned. Because this property's type is InfoTypes, not InfoType, Locate's
        /// type filter keeps it out of the search.
        /// </summary>
        public static InfoTypes Instance => _instance;

        /// <summary>
        /// The info type of the catalogue with the number; null when it has none.
        /// </summary>
        internal InfoType Locate(int number)
        {
            // GetProperties() with no arguments returns the public instance and static properties
            // of the runtime type, subclass additions included. The filter keeps only those
            // declared exactly as InfoType. LINQ runs lazily, so FirstOrDefault stops at the first
            // match and only properties reached before it have their Lazy forced; a number with no
            // match forces every one. The null-conditional skips any property that yields null.
            // Reflection order is not fixed, so if two entries shared a Number, which one comes
            // back is undefined. Each call repeats the scan.
            return GetType().GetProperties().Where(property => property.PropertyType == typeof(InfoType))
                .Select(property => (InfoType)property.GetValue(this)).FirstOrDefault(infoType => infoType?.Number == number);
        }
        /// <summary>
        /// Names is a private nested static class, so its fields can be reached only from inside
        /// InfoTypes despite their internal modifier. Its fields use the same identifiers as the
        /// InfoType properties, and the strings are static readonly, so they are read at run time
        /// rather than folded in as constants.
        /// </summary>
        static class Names
        {
            /// <summary>
            /// The text is stored verbatim, hyphens, slashes and spaces included. Identifier and
            /// text can change independently: renaming a field leaves its text as is, and editing
            /// the text does not affect references to the identifier.
            /// </summary>
            internal static readonly string EngineSerialNumber = "Engine Serial Number";
            internal static readonly string ExhaustRegulationOrTypeApprovalNumber = "Exhaust Regulation or Type Approval Number";
            internal static readonly string ProtocolIdentification = "Protocol Identification";

            /// <summary>
            /// The text is plural ('Numbers') while the identifier is singular, and ValueNames
            /// holds the same plural string. A lookup by text must use the string itself rather
            /// than one rebuilt from the identifier.
            /// </summary>
            internal static readonly string WWHOBDGTRNumber = "World Wide Harmonized OBD GTR Numbers";

            internal static readonly string FueledEngineOperationIgnitionCycleCounter = "Fueled Engine Operation Ignition Cycle Counter";
            internal static readonly string CertificationTestGroupEngineFamilyNumber = "Certification Test Group/Engine-Family Number";
            internal static readonly string DistanceTraveledSinceEvapMonitoringDecision = "Distance Traveled Since Evap Monitoring Decision";
            internal static readonly string ApplicableMotorcycleCategoryForTypeApproval = "Applicable Motorcycle Category For Type Approval";
            /// <summary>
            /// The operation-data texts put the hyphen directly after 'Data' followed by a space,
            /// while the plugin hybrid texts below use ' - ' with spaces on both sides. Exact-text
            /// matching has to respect each form.
            /// </summary>
            internal static readonly string VehicleOperationDataEngineRunIdleTime = "Vehicle Operation Data- Engine Run/Idle Time";
            internal static readonly string VehicleOperationDataDistanceFuelUsed = "Vehicle Operation Data- Distance & Fuel Used";
            internal static readonly string VehicleOperationDataPKEEOE = "Vehicle Operation Data- PKE/EOE";
            internal static readonly string VehicleOperationDataPSA = "Vehicle Operation Data- PSA";
            internal static readonly string PluginHybridVehicleDistanceData = "Plugin Hybrid Vehicle - Distance Data";
            internal static readonly string PluginHybridVehicleFuelData = "Plugin Hybrid Vehicle - Fuel Data";
            internal static readonly string PluginHybridVehicleGridData = "Plugin Hybrid Vehicle - Grid Data";
            internal static readonly string ActiveAerodynamicFeatures1OffCycleCreditVehicleData = "Active Aerodynamic Features 1 Off-Cycle Credit Vehicle Data";
            internal static readonly string ActiveAerodynamicFeatures2OffCycleCreditVehicleData = "Active Aerodynamic Features 2 Off-Cycle Credit Vehicle Data";
            internal static readonly string ActiveAerodynamicFeatures3OffCycleCreditVehicleData = "Active Aerodynamic Features 3 Off-Cycle Credit Vehicle Data";
            internal static readonly string DriverSelectableOperatingModesOffCycleCreditVehicleData = "Driver Selectable Operating Modes Off- Cycle Credit Vehicle Data";
            internal static readonly string RunTimeForStopStartAndCoastingOffCycleCreditVehicleData = "Run Time for Stop-Start and Coasting Off-Cycle Credit Vehicle Data";
            internal static readonly string DriverCoachingTechnologyOffCycleCreditVehicleData = "Driver Coaching Technology Off-Cycle Credit Vehicle Data";
            internal static readonly string ActivePowertrainWarmupFeaturesOffCycleCreditVehicleData = "Active Powertrain Warmup Features Off-Cycle Credit Vehicle Data";
            internal static readonly string OffCycleCreditTechnology1VehicleData = "Off-Cycle Credit Technology 1 Vehicle Data";
            internal static readonly string OffCycleCreditTechnology2VehicleData = "Off-Cycle Credit Technology 2 Vehicle Data";
            internal static readonly string OffCycleCreditTechnology3VehicleData = "Off-Cycle Credit Technology 3 Vehicle Data";
            internal static readonly string OffCycleCreditTechnology4VehicleData = "Off-Cycle Credit Technology 4 Vehicle Data";
            internal static readonly string OffCycleCreditTechnology5VehicleData = "Off-Cycle Credit Technology 5 Vehicle Data";
            internal static readonly string EcoDriverSelectableOperatingModesOffCycleCreditVehicleData = "Eco-Driver Selectable Operating Modes Off-Cycle Credit Vehicle Data";

            /// <summary>
            /// Every HD/GHG text begins with the prefix 'HD/GHG ', and no text above does. A prefix
            /// test on the text therefore separates this group from the light-duty entries.
            /// </summary>
            internal static readonly string HDGHGActive100HourData1 = "HD/GHG Active 100- Hour Data 1";
            internal static readonly string HDGHGActive100HourData2 = "HD/GHG Active 100- Hour Data 2";
            internal static readonly string HDGHGStored100HourData1 = "HD/GHG Stored 100- Hour Data 1";
            internal static readonly string HDGHGStored100HourData2 = "HD/GHG Stored 100- Hour Data 2";
            internal static readonly string HDGHGLifetimeData1 = "HD/GHG Lifetime Data 1";
            internal static readonly string HDGHGLifetimeData2 = "HD/GHG Lifetime Data 2";
            internal static readonly string HDGHGPSAData = "HD/GHG PSA Data";
            internal static readonly string HDGHGPluginHybridVehicleDistanceData = "HD/GHG Plugin Hybrid Vehicle - Distance Data";
            internal static readonly string HDGHGPluginHybridVehicleFuelData = "HD/GHG Plugin Hybrid Vehicle - Fuel Data";
            internal static readonly string HDGHGPluginHybridVehicleGridData = "HD/GHG Plugin Hybrid Vehicle - Grid Data";
            /// <summary>
            /// The three named technologies use the form 'HD/GHG Active Technology - Name', while
            /// the numbered pairs read 'HD/GHG Active Technology n and Active Technology n+1'. A
            /// parser can tell them apart by the ' - ' after 'Active Technology'.
            /// </summary>
            internal static readonly string HDGHGActiveTechnologyStopStart = "HD/GHG Active Technology - Stop-Start";
            internal static readonly string HDGHGActiveTechnologyAutomaticEngineShutdown = "HD/GHG Active Technology - Automatic Engine Shutdown";
            internal static readonly string HDGHGActiveTechnologyWasteHeatRecovery = "HD/GHG Active Technology - Waste Heat Recovery";
            internal static readonly string HDGHGActiveTechnology1AndActiveTechnology2 = "HD/GHG Active Technology 1 and Active Technology 2";
            internal static readonly string HDGHGActiveTechnology3AndActiveTechnology4 = "HD/GHG Active Technology 3 and Active Technology 4";
            internal static readonly string HDGHGActiveTechnology5AndActiveTechnology6 = "HD/GHG Active Technology 5 and Active Technology 6";
            internal static readonly string HDGHGActiveTechnology7AndActiveTechnology8 = "HD/GHG Active Technology 7 and Active Technology 8";
            internal static readonly string HDGHGActiveTechnology9AndActiveTechnology10 = "HD/GHG Active Technology 9 and Active Technology 10";
            internal static readonly string HDGHGActiveTechnology11AndActiveTechnology12 = "HD/GHG Active Technology 11 and Active Technology 12";
            internal static readonly string HDGHGActiveTechnology13AndActiveTechnology14 = "HD/GHG Active Technology 13 and Active Technology 14";
            internal static readonly string HDGHGActiveTechnology15AndActiveTechnology16 = "HD/GHG Active Technology 15 and Active Technology 16";
            /// <summary>
            /// The separator between 'NOx Binning 100-Hour' and the quantity is an en dash (–), not
            /// the ASCII hyphen used inside '100-Hour'. Text typed with a plain hyphen will not
            /// compare equal.
            /// </summary>
            internal static readonly string NOxBinning100HourNOxMassEngineOutBinsActive = "NOx Binning 100-Hour – NOx Mass/Engine- Out Bins (Active)";
            internal static readonly string NOxBinning100HourNOxMassTailpipeBinsActive = "NOx Binning 100-Hour – NOx Mass/Tailpipe Bins (Active)";
            internal static readonly string NOxBinning100HourEngineOutputEnergyBinsActive = "NOx Binning 100-Hour – Engine Output Energy Bins (Active)";
            internal static readonly string NOxBinning100HourDistanceTraveledBinsActive = "NOx Binning 100-Hour – Distance Traveled Bins (Active)";
            internal static readonly string NOxBinning100HourEngineRunTimeBinsActive = "NOx Binning 100-Hour – Engine Run Time Bins (Active)";
            internal static readonly string NOxBinning100HourVehicleFuelConsumptionBinsActive = "NOx Binning 100-Hour –Vehicle Fuel Consumption Bins (Active)";
            internal static readonly string NOxBinning100HourNOxMassEngineOutBinsStored = "NOx Binning 100-Hour – NOx Mass/Engine-Out Bins (Stored)";
            internal static readonly string NOxBinning100HourNOxMassTailpipeBinsStored = "NOx Binning 100-Hour – NOx Mass/Tailpipe Bins (Stored)";
            internal static readonly string NOxBinning100HourEngineOutputEnergyBinsStored = "NOx Binning 100-Hour – Engine Output Energy Bins (Stored)";
            internal static readonly string NOxBinning100HourDistanceTraveledBinsStored = "NOx Binning 100-Hour – Distance Traveled Bins (Stored)";
            internal static readonly string NOxBinning100HourEngineRunTimeBinsStored = "NOx Binning 100-Hour – Engine Run Time Bins (Stored)";
            internal static readonly string NOxBinning100HourVehicleFuelConsumptionBinsStored = "NOx Binning 100-Hour – Vehicle Fuel Consumption Bins (Stored)";
            /// <summary>
            /// These texts say 'Valid NOx Data' where the identifiers say ValidNOx, and the
            /// engine-activity texts say 'Engine Activity'. Every NOx binning text ends with its
            /// window in parentheses: '(Active)', '(Stored)' or '(Lifetime)'.
            /// </summary>
            internal static readonly string NOxBinningValidNOxNOxMassEngineOutBinsLifetime = "NOx Binning Valid NOx Data – NOx Mass/Engine- Out Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxNOxMassTailpipeBinsLifetime = "NOx Binning Valid NOx Data – NOx Mass/Tailpipe Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxEngineOutputEnergyBinsLifetime = "NOx Binning Valid NOx Data – Engine Output Energy Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxDistanceTraveledBinsLifetime = "NOx Binning Valid NOx Data – Distance Traveled Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxEngineRunTimeBinsLifetime = "NOx Binning Valid NOx Data – Engine Run Time Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxVehicleFuelConsumptionBinsLifetime = "NOx Binning Valid NOx Data – Vehicle Fuel Consumption Bins (Lifetime)";
            internal static readonly string NOxBinningEngineActivityEngineOutputEnergyBinsLifetime = "NOx Binning Engine Activity – Engine Output Energy Bins (Lifetime)";
            internal static readonly string NOxBinningEngineActivityDistanceTraveledBinsLifetime = "NOx Binning Engine Activity – Distance Traveled Bins (Lifetime)";
            internal static readonly string NOxBinningEngineActivityEngineRunTimeBinsLifetime = "NOx Binning Engine Activity – Engine Run Time Bins (Lifetime)";
            internal static readonly string NOxBinningEngineActivityVehicleFuelConsumptionBinsLifetime = "NOx Binning Engine Activity – Vehicle Fuel Consumption Bins (Lifetime)";
            internal static readonly string NOxPMRegenerationVehicleData = "NOx/PM Regeneration Vehicle Data";
            internal static readonly string EngineRatings = "Engine Ratings";
            internal static readonly string MonitorActivityDenominator = "Monitor Activity Denominator";
            internal static readonly string BatteryAccumulationData = "Battery Accumulation Data";
            internal static readonly string InUsePerformanceDataForOBDonUDS = "In-Use Performance Data for OBD on UDS";
            /// <summary>
            /// The text reads 'CSER' where the identifier reads 'CSERS', here and in the next
            /// entry. Searching by identifier fragment and by text fragment gives different results
            /// for these two.
            /// </summary>
            internal static readonly string DieselCSERSCurrentDriveCycleData = "Diesel CSER Current Drive Cycle Data";
            internal static readonly string DieselCSERSHistoricalEWMAData = "Diesel CSER Historical EWMA Data";
            /// <summary>
            /// The texts from here to the ZEV entries capitalise every word, including 'In', 'Into'
            /// and 'To'. String equality in .NET defaults to ordinal, case-sensitive comparison, so
            /// any text lookup must choose its case rule deliberately.
            /// </summary>
            internal static readonly string TotalNetBatteryCurrentInPropulsionSystemActiveOperation = "Total Net Battery Current In Propulsion System Active Operation";
            internal static readonly string TotalNetEnergyConsumedInPropulsionSystemActiveOperation = "Total Net Energy Consumed In Propulsion System Active Operation";
            internal static readonly string TotalEnergyIntoBatteryDuringPropulsionSystemActive = "Total Energy Into Battery During Propulsion System Active";
            internal static readonly string TotalGridEnergyIntoBatteryDuringOffBoardCharging = "Total Grid Energy Into Battery During Off Board Charging";
            internal static readonly string TotalGridEnergyIntoBatteryFromOffBoardDirectCurrentCharging = "Total Grid Energy Into Battery From Off Board Direct Current Charging";
            internal static readonly string TotalGridEnergyIntoBatteryFromOffBoardACCharging = "Total Grid Energy Into Battery From Off Board AC Charging";
            internal static readonly string TotalBatteryEnergySuppliedToAnOffBoardUsageDuringPropulsionSystemNonActiveOperation = "Total Battery Energy Supplied To An Off Board Usage During Propulsion System Non Active Operation";
            internal static readonly string PositiveKineticEnergyZEV = "Positive Kinetic Energy - ZEV";
            internal static readonly string TotalDistanceTraveledZEV = "Total Distance Traveled - ZEV";
            internal static readonly string AverageBatteryTemperatureDuringPropulsionSystemActive = "Average Battery Temperature During Propulsion System Active";
            internal static readonly string AverageBatteryTemperatureDuringCharging = "Average Battery Temperature During Charging";
            internal static readonly string AverageBatteryTemperatureWhileVehicleOff = "Average Battery Temperature While Vehicle Off";
            /// <summary>
            /// Identifier and text differ in more than spacing here, because the identifier
            /// shortens what the text spells out. Neither can be rebuilt from the other by adding
            /// or removing spaces.
            /// </summary>
            internal static readonly string BatteryPackTimeAtTemperatureDuringPSALifetime = "Battery Pack Time At Temperature During Propulsion System Active (Lifetime)";
            internal static readonly string BatteryPackTimeAtTemperatureWithVehicleChargingLifetime = "Battery Pack Time At Temperature With Vehicle Charging (Lifetime)";
            internal static readonly string BatteryPackTimeAtTemperatureWithVehicleOffLifetime = "Battery Pack Time At Temperature With Vehicle Off (Lifetime)";
            internal static readonly string MinimumAndMaximumBatteryPackTemperatureLifetime = "Miniumum and Maximum Battery Pack Temperature (Lifetime)";
            internal static readonly string AverageBatteryPackTemperatureLifetime = "Average Battery Pack Temperature (Lifetime)";
            internal static readonly string TotalNumberOfPropulsionSystemActiveEvents = "Total Number Of Propulsion System Active Events";
            /// <summary>
            /// The text uses the plural 'Counters' while the identifier ends in 'Counter'. The
            /// Recent and Lifetime entries differ only in the word in parentheses.
            /// </summary>
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterRecent = "Energy Storage System Depth Of Discharge Counters (Recent)";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterLifetime = "Energy Storage System Depth Of Discharge Counters (Lifetime)";
            internal static readonly string EnergyStorageSystemTrackingTables = "Energy Storage System Tracking Tables";
            internal static readonly string FuelCellSystemData = "Fuel Cell System Data";
            internal static readonly string ElectricTractionMotorATotalOutputEnergy = "Electric Traction Motor A Total Output Energy";
            internal static readonly string ElectricTractionMotorBTotalOutputEnergy = "Electric Traction Motor B Total Output Energy";
            internal static readonly string ElectricTractionMotorCTotalOutputEnergy = "Electric Traction Motor C Total Output Energy";
            internal static readonly string ElectricTractionMotorDTotalOutputEnergy = "Electric Traction Motor D Total Output Energy";
            internal static readonly string ElectricTractionMotorETotalOutputEnergy = "Electric Traction Motor E Total Output Energy";
            /// <summary>
            /// The text capitalises 'Of' while the identifier has 'Dateof', so a name built from
            /// the text by removing spaces does not match the identifier.
            /// </summary>
            internal static readonly string DateofManufactureOfVehicle = "Date Of Manufacture Of Vehicle";
            /// <summary>
            /// The text drops the 'Energy Storage' that begins the identifier, and ValueNames holds
            /// the same shortened text.
            /// </summary>
            internal static readonly string EnergyStorageDistanceTraveledDuringV2XVirtualDistance = "Distance Traveled During V2X Virtual Distance";
            internal static readonly string V2XRatio = "V2X Ratio";
            internal static readonly string CertifiedEnergyConsumption = "Certified Energy Consumption";
            internal static readonly string ElapsedTimeSinceLastChargedByMoreThan50PercentSwingDays = "Elapsed Time Since Last Charged By More Than 50 Percent Swing Days";
            internal static readonly string CertifiedUsableBatteryEnergyMeasured = "Certified Usable Battery Energy Measured";
            /// <summary>
            /// These last six texts end in a bare 'Recent' or 'Lifetime', with neither parentheses
            /// nor colon, unlike the '(Lifetime)' form used in the battery pack temperature texts
            /// above.
            /// </summary>
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSARecent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSALifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingRecent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Charging Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingLifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Charging Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffRecent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffLifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Lifetime";

        }

        /// <summary>
        /// ValueNames is private and nested like Names. Its texts name single readings, mostly
        /// tagged by window (Recent, Lifetime, Active, Stored) or by range bucket, so it holds far
        /// more fields than there are info types. Where a label would need an identifier already
        /// taken, a prefix such as HDGHG or HDGHGPSA keeps it unique, since two fields of one class
        /// cannot share a name.
        /// </summary>
        static class ValueNames
        {
            /// <summary>
            /// Here the value text differs from the Names text and keeps a lower-case 'serial
            /// number', so case-sensitive matches must use it as written.
            /// </summary>
            internal static readonly string EngineSerialNumber = "Vehicle Manufacturer Engine serial number";
            internal static readonly string ExhaustRegulationOrTypeApprovalNumber = "Exhaust Regulation or Type Approval Number";
            internal static readonly string ProtocolIdentification = "Protocol Identification";

            internal static readonly string WWHOBDGTRNumber = "World Wide Harmonized OBD GTR Numbers";

            internal static readonly string FueledEngineOperationIgnitionCycleCounter = "Fueled Engine Operation Ignition Cycle Counter";
            internal static readonly string CertificationTestGroupEngineFamilyNumber = "Certification Test Group/Engine-Family Number";
            internal static readonly string DistanceTraveledSinceEvapMonitoringDecision = "Distance Traveled Since Evap Monitoring Decision";
            internal static readonly string ApplicableMotorcycleCategoryForTypeApproval = "Applicable Motorcycle Category For Type Approval";
            /// <summary>
            /// The light-duty counters and totals come in Recent/Lifetime pairs with Recent first
            /// in each pair, through the grid-energy pair below. A label's window is its last word.
            /// </summary>
            internal static readonly string IgnitionCounterRecent = "Ignition Counter : Recent";
            internal static readonly string IgnitionCounterLifetime = "Ignition Counter : Lifetime";
            internal static readonly string FueledEngineOperationIgnitionCycleCounterRecent = "Fueled Engine Operation Ignition Cycle Counter : Recent";
            internal static readonly string FueledEngineOperationIgnitionCycleCounterLifetime = "Fueled Engine Operation Ignition Cycle Counter : Lifetime";
            internal static readonly string TotalEngineRunTimeRecent = "Total Engine Run Time : Recent";
            /// <summary>
            /// This label and several below put the colon right after the text ('Time: Lifetime'),
            /// while others use ' : '. Code that splits a label at the colon must trim both parts
            /// rather than expect one separator width.
            /// </summary>
            internal static readonly string TotalEngineRunTimeLifetime = "Total Engine Run Time: Lifetime";
            internal static readonly string TotalIdleEngineRunTimeRecent = "Total Idle Engine Run Time : Recent";
            internal static readonly string TotalIdleEngineRunTimeLifetime = "Total Idle Engine Run Time: Lifetime";
            internal static readonly string TotalDistanceTraveledRecent = "Total Distance Traveled : Recent";
            internal static readonly string TotalDistanceTraveledLifetime = "Total Distance Traveled : Lifetime";
            internal static readonly string TotalFuelConsumedRecent = "Total Fuel Consumed : Recent";
            internal static readonly string TotalFuelConsumedLifetime = "Total Fuel Consumed : Lifetime";
            /// <summary>
            /// The positive kinetic energy and engine output energy pairs reappear as HD/GHG
            /// Active, Stored and Lifetime labels further down under different identifiers. A ZEV
            /// form of positive kinetic energy follows near the end.
            /// </summary>
            internal static readonly string PositiveKineticEnergyRecent = "Positive Kinetic Energy : Recent";
            internal static readonly string PositiveKineticEnergyLifetime = "Positive Kinetic Energy : Lifetime";
            internal static readonly string EngineOutputEnergyRecent = "Engine Output Energy : Recent";
            internal static readonly string EngineOutputEnergyLifetime = "Engine Output Energy : Lifetime";
            /// <summary>
            /// The total, idle and city propulsion-active pairs have HD/GHG counterparts that say
            /// 'Urban' where these say 'City'. The two sets are separate fields, so editing one
            /// leaves the other unchanged.
            /// </summary>
            internal static readonly string TotalPropulsionSystemActiveTimeRecent = "Total Propulsion System Active Time : Recent";
            internal static readonly string TotalPropulsionSystemActiveTimeLifetime = "Total Propulsion System Active Time : Lifetime";
            internal static readonly string TotalIdlePropulsionSystemActiveTimeRecent = "Total Idle Propulsion System Active Time : Recent";
            internal static readonly string TotalIdlePropulsionSystemActiveTimeLifetime = "Total Idle Propulsion System Active Time : Lifetime";
            internal static readonly string TotalCityPropulsionSystemActiveTimeRecent = "Total City Propulsion System Active Time : Recent";
            internal static readonly string TotalCityPropulsionSystemActiveTimeLifetime = "Total City Propulsion System Active Time: Lifetime";
            /// <summary>
            /// The charge-depleting and charge-increasing pairs cover distance, fuel and grid
            /// energy. Each has an HD/GHG three-window counterpart whose Lifetime identifier gains
            /// an HDGHG prefix so it does not clash with the Lifetime identifier here.
            /// </summary>
            internal static readonly string TotalDistanceTraveledInChargeDepletingOperationWithEngineOffRecent = "Total Distance Traveled In Charge Depleting Operation With Engine Off : Recent";
            internal static readonly string TotalDistanceTraveledInChargeDepletingOperationWithEngineOffLifetime = "Total Distance Traveled In Charge Depleting Operation With Engine Off: Lifetime";
            internal static readonly string TotalDistanceTraveledInChargeDepletingOperationWithEngineRunningRecent = "Total Distance Traveled In Charge Depleting Operation With Engine Running : Recent";
            internal static readonly string TotalDistanceTraveledInChargeDepletingOperationWithEngineRunningLifetime = "Total Distance Traveled In Charge Depleting Operation With Engine Running: Lifetime";
            internal static readonly string TotalDistanceTraveledInDriverSelectableChargeIncreasingOperationRecent = "Total Distance Traveled In Driver Selectable Charge Increasing Operation : Recent";
            internal static readonly string TotalDistanceTraveledInDriverSelectableChargeIncreasingOperationLifetime = "Total Distance Traveled In Driver Selectable Charge Increasing Operation: Lifetime";
            internal static readonly string TotalFuelConsumedInChargeDepletingOperationRecent = "Total Fuel Consumed In Charge Depleting Operation : Recent";
            internal static readonly string TotalFuelConsumedInChargeDepletingOperationLifetime = "Total Fuel Consumed In Charge Depleting Operation : Lifetime";
            internal static readonly string TotalFuelConsumedInDriverSelectableChargeIncreasingOperationRecent = "Total Fuel Consumed In Driver Selectable Charge Increasing Operation : Recent";
            internal static readonly string TotalFuelConsumedInDriverSelectableChargeIncreasingOperationLifetime = "Total Fuel Consumed In Driver Selectable Charge Increasing Operation : Lifetime";
            internal static readonly string TotalGridEnergyConsumedInChargeDepletingOperationWithEngineOffRecent = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Off : Recent";
            internal static readonly string TotalGridEnergyConsumedInChargeDepletingOperationWithEngineOffLifetime = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Off : Lifetime";
            internal static readonly string TotalGridEnergyConsumedInChargeDepletingOperationWithEngineRunningRecent = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Running : Recent";
            internal static readonly string TotalGridEnergyConsumedInChargeDepletingOperationWithEngineRunningLifetime = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Running : Lifetime";
            internal static readonly string TotalGridEnergyIntoTheBatteryRecent = "Total Grid Energy Into The Battery : Recent";
            internal static readonly string TotalGridEnergyIntoTheBatteryLifetime = "Total Grid Energy Into The Battery : Lifetime";
            /// <summary>
            /// Off-cycle timer labels drop the colon and end in a bare 'Recent' or 'Lifetime'.
            /// Within each device the order is Timer 1 Recent, Timer 2 Recent, Timer 1 Lifetime,
            /// Timer 2 Lifetime, so the timer number changes every label and the window every two.
            /// </summary>
            internal static readonly string ActiveGrilleAirShutterATimer1Recent = "Active Grille Air Shutter A Timer 1 Recent";
            internal static readonly string ActiveGrilleAirShutterATimer2Recent = "Active Grille Air Shutter A Timer 2 Recent";
            internal static readonly string ActiveGrilleAirShutterATimer1Lifetime = "Active Grille Air Shutter A Timer 1 Lifetime";
            internal static readonly string ActiveGrilleAirShutterATimer2Lifetime = "Active Grille Air Shutter A Timer 2 Lifetime";
            internal static readonly string ActiveGrilleAirShutterBTimer1Recent = "Active Grille Air Shutter B Timer 1 Recent";
            internal static readonly string ActiveGrilleAirShutterBTimer2Recent = "Active Grille Air Shutter B Timer 2 Recent";
            internal static readonly string ActiveGrilleAirShutterBTimer1Lifetime = "Active Grille Air Shutter B Timer 1 Lifetime";
            internal static readonly string ActiveGrilleAirShutterBTimer2Lifetime = "Active Grille Air Shutter B Timer 2 Lifetime";
            internal static readonly string VehicleRideHeightControlTimer1Recent = "Vehicle Ride Height Control Timer 1 Recent";
            internal static readonly string VehicleRideHeightControlTimer2Recent = "Vehicle Ride Height Control Timer 2 Recent";
            internal static readonly string VehicleRideHeightControlTimer1Lifetime = "Vehicle Ride Height Control Timer 1 Lifetime";
            internal static readonly string VehicleRideHeightControlTimer2Lifetime = "Vehicle Ride Height Control Timer 2 Lifetime";
            /// <summary>
            /// Aerodynamic feature timers exist for features 1 and 2, in the same four-label order
            /// as the grille shutters and ride-height control before them.
            /// </summary>
            internal static readonly string ActiveAerodynamicFeature1Timer1Recent = "Active Aerodynamic Feature 1 Timer 1 Recent";
            internal static readonly string ActiveAerodynamicFeature1Timer2Recent = "Active Aerodynamic Feature 1 Timer 2 Recent";
            internal static readonly string ActiveAerodynamicFeature1Timer1Lifetime = "Active Aerodynamic Feature 1 Timer 1 Lifetime";
            internal static readonly string ActiveAerodynamicFeature1Timer2Lifetime = "Active Aerodynamic Feature 1 Timer 2 Lifetime";
            internal static readonly string ActiveAerodynamicFeature2Timer1Recent = "Active Aerodynamic Feature 2 Timer 1 Recent";
            internal static readonly string ActiveAerodynamicFeature2Timer2Recent = "Active Aerodynamic Feature 2 Timer 2 Recent";
            internal static readonly string ActiveAerodynamicFeature2Timer1Lifetime = "Active Aerodynamic Feature 2 Timer 1 Lifetime";
            internal static readonly string ActiveAerodynamicFeature2Timer2Lifetime = "Active Aerodynamic Feature 2 Timer 2 Lifetime";
            /// <summary>
            /// The plain Eco-Driver timer pair comes before the four numbered mode timers. The
            /// numbered ones alternate window per timer (1 Recent, 1 Lifetime, 2 Recent and so on),
            /// unlike the aerodynamic timers above.
            /// </summary>
            internal static readonly string EcoDriverSelectableModeTimerRecent = "Eco-Driver Selectable Mode Timer Recent";
            internal static readonly string EcoDriverSelectableModeTimerLifetime = "Eco-Driver Selectable Mode Timer Lifetime";
            internal static readonly string DriverSelectableModeTimer1Recent = "Driver Selectable Mode Timer 1 Recent";
            internal static readonly string DriverSelectableModeTimer1Lifetime = "Driver Selectable Mode Timer 1 Lifetime";
            internal static readonly string DriverSelectableModeTimer2Recent = "Driver Selectable Mode Timer 2 Recent";
            internal static readonly string DriverSelectableModeTimer2Lifetime = "Driver Selectable Mode Timer 2 Lifetime";
            internal static readonly string DriverSelectableModeTimer3Recent = "Driver Selectable Mode Timer 3 Recent";
            internal static readonly string DriverSelectableModeTimer3Lifetime = "Driver Selectable Mode Timer 3 Lifetime";
            internal static readonly string DriverSelectableModeTimer4Recent = "Driver Selectable Mode Timer 4 Recent";
            internal static readonly string DriverSelectableModeTimer4Lifetime = "Driver Selectable Mode Timer 4 Lifetime";
            /// <summary>
            /// The stop-start and coasting timers are Recent/Lifetime pairs. The hyphenated forms
            /// 'Stop-Start', 'Engine-Running' and 'Engine-Off' are kept in the text, while the
            /// identifiers drop the hyphens.
            /// </summary>
            internal static readonly string IdleStopStartTimerRecent = "Idle Stop-Start Timer Recent";
            internal static readonly string IdleStopStartTimerLifetime = "Idle Stop-Start Timer Lifetime";
            internal static readonly string EngineRunningCoastingTimerRecent = "Engine-Running Coasting Timer Recent";
            internal static readonly string EngineRunningCoastingTimerLifetime = "Engine-Running Coasting Timer Lifetime";
            internal static readonly string EngineOffCoastingTimerRecent = "Engine-Off Coasting Timer Recent";
            internal static readonly string EngineOffCoastingTimerLifetime = "Engine-Off Coasting Timer Lifetime";
            /// <summary>
            /// The driver coaching labels run one technology at a time. Within each, Enabled and
            /// Utilized Recent come before Enabled and Utilized Lifetime, four labels per
            /// technology and twelve for technologies 1 to 3.
            /// </summary>
            internal static readonly string DriverCoachingTechnology1EnabledCounterRecent = "Driver Coaching Technology 1 Enabled Counter Recent";
            internal static readonly string DriverCoachingTechnology1UtilizedCounterRecent = "Driver Coaching Technology 1 Utilized Counter Recent";
            internal static readonly string DriverCoachingTechnology1EnabledCounterLifetime = "Driver Coaching Technology 1 Enabled Counter Lifetime";
            internal static readonly string DriverCoachingTechnology1UtilizedCounterLifetime = "Driver Coaching Technology 1 Utilized Counter Lifetime";
            internal static readonly string DriverCoachingTechnology2EnabledCounterRecent = "Driver Coaching Technology 2 Enabled Counter Recent";
            internal static readonly string DriverCoachingTechnology2UtilizedCounterRecent = "Driver Coaching Technology 2 Utilized Counter Recent";
            internal static readonly string DriverCoachingTechnology2EnabledCounterLifetime = "Driver Coaching Technology 2 Enabled Counter Lifetime";
            internal static readonly string DriverCoachingTechnology2UtilizedCounterLifetime = "Driver Coaching Technology 2 Utilized Counter Lifetime";
            internal static readonly string DriverCoachingTechnology3EnabledCounterRecent = "Driver Coaching Technology 3 Enabled Counter Recent";
            internal static readonly string DriverCoachingTechnology3UtilizedCounterRecent = "Driver Coaching Technology 3 Utilized Counter Recent";
            internal static readonly string DriverCoachingTechnology3EnabledCounterLifetime = "Driver Coaching Technology 3 Enabled Counter Lifetime";
            internal static readonly string DriverCoachingTechnology3UtilizedCounterLifetime = "Driver Coaching Technology 3 Utilized Counter Lifetime";
            /// <summary>
            /// The warmup timers split engine and transmission, each as a Recent then Lifetime
            /// pair.
            /// </summary>
            internal static readonly string ActiveEngineWarmupTimerRecent = "Active Engine Warmup Timer Recent";
            internal static readonly string ActiveEngineWarmupTimerLifetime = "Active Engine Warmup Timer Lifetime";
            internal static readonly string ActiveTransmissionWarmupTimerRecent = "Active Transmission Warmup Timer Recent";
            internal static readonly string ActiveTransmissionWarmupTimerLifetime = "Active Transmission Warmup Timer Lifetime";
            /// <summary>
            /// The off-cycle credit technology timers follow the grille-shutter order within each
            /// technology: Timer 1 Recent, Timer 2 Recent, Timer 1 Lifetime, Timer 2 Lifetime.
            /// Their identifiers begin with 'Active', which the info type identifiers do not.
            /// </summary>
            internal static readonly string ActiveOffCycleCreditTechnology1Timer1Recent = "Active Off-Cycle Credit Technology 1 Timer 1 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology1Timer2Recent = "Active Off-Cycle Credit Technology 1 Timer 2 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology1Timer1Lifetime = "Active Off-Cycle Credit Technology 1 Timer 1 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology1Timer2Lifetime = "Active Off-Cycle Credit Technology 1 Timer 2 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology2Timer1Recent = "Active Off-Cycle Credit Technology 2 Timer 1 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology2Timer2Recent = "Active Off-Cycle Credit Technology 2 Timer 2 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology2Timer1Lifetime = "Active Off-Cycle Credit Technology 2 Timer 1 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology2Timer2Lifetime = "Active Off-Cycle Credit Technology 2 Timer 2 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology3Timer1Recent = "Active Off-Cycle Credit Technology 3 Timer 1 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology3Timer2Recent = "Active Off-Cycle Credit Technology 3 Timer 2 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology3Timer1Lifetime = "Active Off-Cycle Credit Technology 3 Timer 1 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology3Timer2Lifetime = "Active Off-Cycle Credit Technology 3 Timer 2 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology4Timer1Recent = "Active Off-Cycle Credit Technology 4 Timer 1 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology4Timer2Recent = "Active Off-Cycle Credit Technology 4 Timer 2 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology4Timer1Lifetime = "Active Off-Cycle Credit Technology 4 Timer 1 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology4Timer2Lifetime = "Active Off-Cycle Credit Technology 4 Timer 2 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology5Timer1Recent = "Active Off-Cycle Credit Technology 5 Timer 1 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology5Timer2Recent = "Active Off-Cycle Credit Technology 5 Timer 2 Recent";
            internal static readonly string ActiveOffCycleCreditTechnology5Timer1Lifetime = "Active Off-Cycle Credit Technology 5 Timer 1 Lifetime";
            internal static readonly string ActiveOffCycleCreditTechnology5Timer2Lifetime = "Active Off-Cycle Credit Technology 5 Timer 2 Lifetime";
            /// <summary>
            /// The Eco-Driver Enabled and Active timers are separate Recent/Lifetime pairs, with
            /// identifiers and texts distinct from the plain EcoDriverSelectableModeTimer pair
            /// earlier.
            /// </summary>
            internal static readonly string EcoDriverSelectableModeEnabledTimerRecent = "Eco-Driver Selectable Mode Enabled Timer Recent";
            internal static readonly string EcoDriverSelectableModeEnabledTimerLifetime = "Eco-Driver Selectable Mode Enabled Timer Lifetime";
            internal static readonly string EcoDriverSelectableModeActiveTimerRecent = "Eco-Driver Selectable Mode Active Timer Recent";
            internal static readonly string EcoDriverSelectableModeActiveTimerLifetime = "Eco-Driver Selectable Mode Active Timer Lifetime";
            /// <summary>
            /// The Active, Stored and Lifetime lists each carry the same eleven quantities in the
            /// same order, so the Nth label of one window pairs with the Nth of the others. For
            /// example, the fourth in each is vehicle fuel consumption.
            /// </summary>
            internal static readonly string EngineRuntimeActive = "Engine Runtime (Active)";
            internal static readonly string DistanceTraveledActive = "Distance Traveled (Active)";
            internal static readonly string EngineOutputEnergyActive = "Engine Output Energy (Active)";
            internal static readonly string VehicleFuelConsumptionActive = "Vehicle Fuel Consumption (Active)";
            internal static readonly string EngineFuelConsumptionActive = "Engine Fuel Consumption (Active)";
            internal static readonly string IdleRunTimeActive = "Idle Run Time (Active)";
            internal static readonly string EngineIdleFuelConsumptionActive = "Engine Idle Fuel Consumption (Active)";
            internal static readonly string UrbanSpeedRunTimeActive = "Urban Speed Run Time (Active)";
            internal static readonly string PositiveKineticEnergyNumeratorActive = "Positive Kinetic Energy Numerator (Active)";
            internal static readonly string PTORunTimeActive = "PTO Run Time (Active)";
            internal static readonly string PTOFuelConsumptionActive = "PTO Fuel Consumption (Active)";
            internal static readonly string EngineRuntimeStored = "Engine Runtime (Stored)";
            internal static readonly string DistanceTraveledStored = "Distance Traveled (Stored)";
            internal static readonly string EngineOutputEnergyStored = "Engine Output Energy (Stored)";
            internal static readonly string VehicleFuelConsumptionStored = "Vehicle Fuel Consumption (Stored)";
            internal static readonly string EngineFuelConsumptionStored = "Engine Fuel Consumption (Stored)";
            internal static readonly string IdleRunTimeStored = "Idle Run Time (Stored)";
            internal static readonly string EngineIdleFuelConsumptionStored = "Engine Idle Fuel Consumption (Stored)";
            internal static readonly string UrbanSpeedRunTimeStored = "Urban Speed Run Time (Stored)";
            internal static readonly string PositiveKineticEnergyNumeratorStored = "Positive Kinetic Energy Numerator (Stored)";
            internal static readonly string PTORunTimeStored = "PTO Run Time (Stored)";
            internal static readonly string PTOFuelConsumptionStored = "PTO Fuel Consumption (Stored)";
            internal static readonly string EngineRuntimeLifetime = "Engine Runtime (Lifetime)";
            internal static readonly string DistanceTraveledLifetime = "Distance Traveled (Lifetime)";
            /// <summary>
            /// Only this Lifetime label in the eleven takes the HDGHG prefix, because
            /// EngineOutputEnergyLifetime already names the ': Lifetime' label above, and C#
            /// forbids two fields of one name in a class.
            /// </summary>
            internal static readonly string HDGHGEngineOutputEnergyLifetime = "Engine Output Energy (Lifetime)";
            internal static readonly string VehicleFuelConsumptionLifetime = "Vehicle Fuel Consumption (Lifetime)";
            internal static readonly string EngineFuelConsumptionLifetime = "Engine Fuel Consumption (Lifetime)";
            internal static readonly string IdleRunTimeLifetime = "Idle Run Time (Lifetime)";
            internal static readonly string EngineIdleFuelConsumptionLifetime = "Engine Idle Fuel Consumption (Lifetime)";
            internal static readonly string UrbanSpeedRunTimeLifetime = "Urban Speed Run Time (Lifetime)";
            internal static readonly string PositiveKineticEnergyNumeratorLifetime = "Positive Kinetic Energy Numerator (Lifetime)";
            internal static readonly string PTORunTimeLifetime = "PTO Run Time (Lifetime)";
            internal static readonly string PTOFuelConsumptionLifetime = "PTO Fuel Consumption (Lifetime)";
            /// <summary>
            /// Propulsion-active times come in Active, Stored, Lifetime triples. The total and idle
            /// Lifetime identifiers carry an HDGHGPSA prefix because their plain names are taken
            /// above. The 'Urban' triple needs no prefix, since no earlier identifier uses Urban.
            /// </summary>
            internal static readonly string TotalPropulsionSystemActiveTimeActive = "Total Propulsion System Active Time (Active)";
            internal static readonly string TotalPropulsionSystemActiveTimeStored = "Total Propulsion System Active Time (Stored)";
            internal static readonly string HDGHGPSATotalPropulsionSystemActiveTimeLifetime = "Total Propulsion System Active Time (Lifetime)";
            internal static readonly string TotalIdlePropulsionSystemActiveTimeActive = "Total Idle Propulsion System Active Time (Active)";
            internal static readonly string TotalIdlePropulsionSystemActiveTimeStored = "Total Idle Propulsion System Active Time (Stored)";
            internal static readonly string HDGHGPSATotalIdlePropulsionSystemActiveTimeLifetime = "Total Idle Propulsion System Active Time (Lifetime)";
            internal static readonly string TotalUrbanPropulsionSystemActiveTimeActive = "Total 'Urban' Propulsion System Active Time (Active)";
            internal static readonly string TotalUrbanPropulsionSystemActiveTimeStored = "Total 'Urban' Propulsion System Active Time (Stored)";
            internal static readonly string TotalUrbanPropulsionSystemActiveTimeLifetime = "Total 'Urban' Propulsion System Active Time (Lifetime)";
            /// <summary>
            /// The charge-depleting and charge-increasing triples follow the same rule. Active and
            /// Stored identifiers are new, while each Lifetime identifier takes an HDGHG prefix to
            /// avoid the light-duty Lifetime field of the same base name.
            /// </summary>
            internal static readonly string TotalDistanceTraveledInChargeDepletingOperationWithEngineOffActive = "Total Distance Traveled In Charge Depleting Operation With Engine Off (Active)";
            internal static readonly string TotalDistanceTraveledInChargeDepletingOperationWithEngineOffStored = "Total Distance Traveled In Charge Depleting Operation With Engine Off (Stored)";
            internal static readonly string HDGHGTotalDistanceTraveledInChargeDepletingOperationWithEngineOffLifetime = "Total Distance Traveled In Charge Depleting Operation With Engine Off (Lifetime)";
            internal static readonly string TotalDistanceTraveledInChargeDepletingOperationWithEngineRunningActive = "Total Distance Traveled In Charge Depleting Operation With Engine Running (Active)";
            internal static readonly string TotalDistanceTraveledInChargeDepletingOperationWithEngineRunningStored = "Total Distance Traveled In Charge Depleting Operation With Engine Running (Stored)";
            internal static readonly string HDGHGTotalDistanceTraveledInChargeDepletingOperationWithEngineRunningLifetime = "Total Distance Traveled In Charge Depleting Operation With Engine Running (Lifetime)";
            internal static readonly string TotalDistanceTraveledInDriverSelectableChargeIncreasingOperationActive = "Total Distance Traveled In Driver Selectable Charge Increasing Operation (Active)";
            internal static readonly string TotalDistanceTraveledInDriverSelectableChargeIncreasingOperationStored = "Total Distance Traveled In Driver Selectable Charge Increasing Operation (Stored)";
            internal static readonly string HDGHGTotalDistanceTraveledInDriverSelectableChargeIncreasingOperationLifetime = "Total Distance Traveled In Driver Selectable Charge Increasing Operation (Lifetime)";
            internal static readonly string TotalFuelConsumedInChargeDepletingOperationActive = "Total Fuel Consumed In Charge Depleting Operation (Active)";
            internal static readonly string TotalFuelConsumedInChargeDepletingOperationStored = "Total Fuel Consumed In Charge Depleting Operation (Stored)";
            internal static readonly string HDGHGTotalFuelConsumedInChargeDepletingOperationLifetime = "Total Fuel Consumed In Charge Depleting Operation (Lifetime)";
            internal static readonly string TotalFuelConsumedInDriverSelectableChargeIncreasingOperationActive = "Total Fuel Consumed In Driver Selectable Charge Increasing Operation (Active)";
            internal static readonly string TotalFuelConsumedInDriverSelectableChargeIncreasingOperationStored = "Total Fuel Consumed In Driver Selectable Charge Increasing Operation (Stored)";
            internal static readonly string HDGHGTotalFuelConsumedInDriverSelectableChargeIncreasingOperationLifetime = "Total Fuel Consumed In Driver Selectable Charge Increasing Operation (Lifetime)";
            internal static readonly string TotalGridEnergyConsumedInChargeDepletingOperationWithEngineOffActive = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Off (Active)";
            internal static readonly string TotalGridEnergyConsumedInChargeDepletingOperationWithEngineOffStored = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Off (Stored)";
            internal static readonly string HDGHGTotalGridEnergyConsumedInChargeDepletingOperationWithEngineOffLifetime = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Off (Lifetime)";
            internal static readonly string TotalGridEnergyConsumedInChargeDepletingOperationWithEngineRunningActive = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Running (Active)";
            internal static readonly string TotalGridEnergyConsumedInChargeDepletingOperationWithEngineRunningStored = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Running (Stored)";
            internal static readonly string HDGHGTotalGridEnergyConsumedInChargeDepletingOperationWithEngineRunningLifetime = "Total Grid Energy Consumed In Charge Depleting Operation With Engine Running (Lifetime)";
            internal static readonly string TotalGridEnergyIntoTheBatteryActive = "Total Grid Energy Into The Battery (Active)";
            internal static readonly string TotalGridEnergyIntoTheBatteryStored = "Total Grid Energy Into The Battery (Stored)";
            internal static readonly string HDGHGTotalGridEnergyIntoTheBatteryLifetime = "Total Grid Energy Into The Battery (Lifetime)";
            /// <summary>
            /// The stop-start, automatic shutdown and waste heat recovery triples need no prefix on
            /// their Lifetime identifiers, since no earlier field shares those base names. The
            /// waste-heat identifiers use a shorter stem than their text.
            /// </summary>
            internal static readonly string StopStartPropulsionSystemActiveTimeActive = "Stop-Start Propulsion System Active Time (Active)";
            internal static readonly string StopStartPropulsionSystemActiveTimeStored = "Stop-Start Propulsion System Active Time (Stored)";
            internal static readonly string StopStartPropulsionSystemActiveTimeLifetime = "Stop-Start Propulsion System Active Time (Lifetime)";
            internal static readonly string AutomaticEngineShutdownTechnologyActivationCountActive = "Automatic Engine Shutdown Technology Activation Count (Active)";
            internal static readonly string AutomaticEngineShutdownTechnologyActivationCountStored = "Automatic Engine Shutdown Technology Activation Count (Stored)";
            internal static readonly string AutomaticEngineShutdownTechnologyActivationCountLifetime = "Automatic Engine Shutdown Technology Activation Count (Lifetime)";
            internal static readonly string WHRPropulsionSystemActiveTimeActive = "Waste Heat Recovery Propulsion System Active Time (Active)";
            internal static readonly string WHRPropulsionSystemActiveTimeStored = "Waste Heat Recovery Propulsion System Active Time (Stored)";
            internal static readonly string WHRPropulsionSystemActiveTimeLifetime = "Waste Heat Recovery Propulsion System Active Time (Lifetime)";
            internal static readonly string WHRDistanceTraveledActive = "Waste Heat Recovery Distance Traveled (Active)";
            internal static readonly string WHRDistanceTraveledStored = "Waste Heat Recovery Distance Traveled (Stored)";
            internal static readonly string WHRDistanceTraveledLifetime = "Waste Heat Recovery Distance Traveled (Lifetime)";
            /// <summary>
            /// Technologies 1 to 16 each get a time triple followed by a distance triple, six
            /// labels per technology. Technology n's labels start 6 × (n − 1) fields after
            /// ActiveTechnology1PropulsionSystemActiveTimeActive, so technology 3 starts twelve
            /// fields later.
            /// </summary>
            internal static readonly string ActiveTechnology1PropulsionSystemActiveTimeActive = "Active Technology 1 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology1PropulsionSystemActiveTimeStored = "Active Technology 1 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology1PropulsionSystemActiveTimeLifetime = "Active Technology 1 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology1DistanceTraveledActive = "Active Technology 1 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology1DistanceTraveledStored = "Active Technology 1 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology1DistanceTraveledLifetime = "Active Technology 1 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology2PropulsionSystemActiveTimeActive = "Active Technology 2 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology2PropulsionSystemActiveTimeStored = "Active Technology 2 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology2PropulsionSystemActiveTimeLifetime = "Active Technology 2 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology2DistanceTraveledActive = "Active Technology 2 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology2DistanceTraveledStored = "Active Technology 2 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology2DistanceTraveledLifetime = "Active Technology 2 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology3PropulsionSystemActiveTimeActive = "Active Technology 3 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology3PropulsionSystemActiveTimeStored = "Active Technology 3 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology3PropulsionSystemActiveTimeLifetime = "Active Technology 3 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology3DistanceTraveledActive = "Active Technology 3 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology3DistanceTraveledStored = "Active Technology 3 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology3DistanceTraveledLifetime = "Active Technology 3 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology4PropulsionSystemActiveTimeActive = "Active Technology 4 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology4PropulsionSystemActiveTimeStored = "Active Technology 4 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology4PropulsionSystemActiveTimeLifetime = "Active Technology 4 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology4DistanceTraveledActive = "Active Technology 4 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology4DistanceTraveledStored = "Active Technology 4 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology4DistanceTraveledLifetime = "Active Technology 4 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology5PropulsionSystemActiveTimeActive = "Active Technology 5 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology5PropulsionSystemActiveTimeStored = "Active Technology 5 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology5PropulsionSystemActiveTimeLifetime = "Active Technology 5 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology5DistanceTraveledActive = "Active Technology 5 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology5DistanceTraveledStored = "Active Technology 5 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology5DistanceTraveledLifetime = "Active Technology 5 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology6PropulsionSystemActiveTimeActive = "Active Technology 6 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology6PropulsionSystemActiveTimeStored = "Active Technology 6 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology6PropulsionSystemActiveTimeLifetime = "Active Technology 6 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology6DistanceTraveledActive = "Active Technology 6 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology6DistanceTraveledStored = "Active Technology 6 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology6DistanceTraveledLifetime = "Active Technology 6 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology7PropulsionSystemActiveTimeActive = "Active Technology 7 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology7PropulsionSystemActiveTimeStored = "Active Technology 7 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology7PropulsionSystemActiveTimeLifetime = "Active Technology 7 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology7DistanceTraveledActive = "Active Technology 7 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology7DistanceTraveledStored = "Active Technology 7 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology7DistanceTraveledLifetime = "Active Technology 7 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology8PropulsionSystemActiveTimeActive = "Active Technology 8 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology8PropulsionSystemActiveTimeStored = "Active Technology 8 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology8PropulsionSystemActiveTimeLifetime = "Active Technology 8 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology8DistanceTraveledActive = "Active Technology 8 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology8DistanceTraveledStored = "Active Technology 8 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology8DistanceTraveledLifetime = "Active Technology 8 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology9PropulsionSystemActiveTimeActive = "Active Technology 9 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology9PropulsionSystemActiveTimeStored = "Active Technology 9 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology9PropulsionSystemActiveTimeLifetime = "Active Technology 9 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology9DistanceTraveledActive = "Active Technology 9 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology9DistanceTraveledStored = "Active Technology 9 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology9DistanceTraveledLifetime = "Active Technology 9 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology10PropulsionSystemActiveTimeActive = "Active Technology 10 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology10PropulsionSystemActiveTimeStored = "Active Technology 10 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology10PropulsionSystemActiveTimeLifetime = "Active Technology 10 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology10DistanceTraveledActive = "Active Technology 10 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology10DistanceTraveledStored = "Active Technology 10 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology10DistanceTraveledLifetime = "Active Technology 10 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology11PropulsionSystemActiveTimeActive = "Active Technology 11 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology11PropulsionSystemActiveTimeStored = "Active Technology 11 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology11PropulsionSystemActiveTimeLifetime = "Active Technology 11 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology11DistanceTraveledActive = "Active Technology 11 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology11DistanceTraveledStored = "Active Technology 11 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology11DistanceTraveledLifetime = "Active Technology 11 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology12PropulsionSystemActiveTimeActive = "Active Technology 12 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology12PropulsionSystemActiveTimeStored = "Active Technology 12 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology12PropulsionSystemActiveTimeLifetime = "Active Technology 12 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology12DistanceTraveledActive = "Active Technology 12 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology12DistanceTraveledStored = "Active Technology 12 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology12DistanceTraveledLifetime = "Active Technology 12 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology13PropulsionSystemActiveTimeActive = "Active Technology 13 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology13PropulsionSystemActiveTimeStored = "Active Technology 13 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology13PropulsionSystemActiveTimeLifetime = "Active Technology 13 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology13DistanceTraveledActive = "Active Technology 13 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology13DistanceTraveledStored = "Active Technology 13 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology13DistanceTraveledLifetime = "Active Technology 13 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology14PropulsionSystemActiveTimeActive = "Active Technology 14 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology14PropulsionSystemActiveTimeStored = "Active Technology 14 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology14PropulsionSystemActiveTimeLifetime = "Active Technology 14 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology14DistanceTraveledActive = "Active Technology 14 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology14DistanceTraveledStored = "Active Technology 14 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology14DistanceTraveledLifetime = "Active Technology 14 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology15PropulsionSystemActiveTimeActive = "Active Technology 15 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology15PropulsionSystemActiveTimeStored = "Active Technology 15 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology15PropulsionSystemActiveTimeLifetime = "Active Technology 15 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology15DistanceTraveledActive = "Active Technology 15 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology15DistanceTraveledStored = "Active Technology 15 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology15DistanceTraveledLifetime = "Active Technology 15 Distance Traveled (Lifetime)";
            internal static readonly string ActiveTechnology16PropulsionSystemActiveTimeActive = "Active Technology 16 Propulsion System Active Time (Active)";
            internal static readonly string ActiveTechnology16PropulsionSystemActiveTimeStored = "Active Technology 16 Propulsion System Active Time (Stored)";
            internal static readonly string ActiveTechnology16PropulsionSystemActiveTimeLifetime = "Active Technology 16 Propulsion System Active Time (Lifetime)";
            internal static readonly string ActiveTechnology16DistanceTraveledActive = "Active Technology 16 Distance Traveled (Active)";
            internal static readonly string ActiveTechnology16DistanceTraveledStored = "Active Technology 16 Distance Traveled (Stored)";
            internal static readonly string ActiveTechnology16DistanceTraveledLifetime = "Active Technology 16 Distance Traveled (Lifetime)";
            /// <summary>
            /// These NOx binning labels repeat the Names texts character for character, en dash
            /// included. Nothing in the code ties a ValueNames string to its Names twin, so an edit
            /// to one has to be copied by hand.
            /// </summary>
            internal static readonly string NOxBinning100HourNOxMassEngineOutBinsActive = "NOx Binning 100-Hour – NOx Mass/Engine- Out Bins (Active)";
            internal static readonly string NOxBinning100HourNOxMassTailpipeBinsActive = "NOx Binning 100-Hour – NOx Mass/Tailpipe Bins (Active)";
            internal static readonly string NOxBinning100HourEngineOutputEnergyBinsActive = "NOx Binning 100-Hour – Engine Output Energy Bins (Active)";
            internal static readonly string NOxBinning100HourDistanceTraveledBinsActive = "NOx Binning 100-Hour – Distance Traveled Bins (Active)";
            internal static readonly string NOxBinning100HourEngineRunTimeBinsActive = "NOx Binning 100-Hour – Engine Run Time Bins (Active)";
            internal static readonly string NOxBinning100HourVehicleFuelConsumptionBinsActive = "NOx Binning 100-Hour –Vehicle Fuel Consumption Bins (Active)";
            internal static readonly string NOxBinning100HourNOxMassEngineOutBinsStored = "NOx Binning 100-Hour – NOx Mass/Engine-Out Bins (Stored)";
            internal static readonly string NOxBinning100HourNOxMassTailpipeBinsStored = "NOx Binning 100-Hour – NOx Mass/Tailpipe Bins (Stored)";
            internal static readonly string NOxBinning100HourEngineOutputEnergyBinsStored = "NOx Binning 100-Hour – Engine Output Energy Bins (Stored)";
            internal static readonly string NOxBinning100HourDistanceTraveledBinsStored = "NOx Binning 100-Hour – Distance Traveled Bins (Stored)";
            internal static readonly string NOxBinning100HourEngineRunTimeBinsStored = "NOx Binning 100-Hour – Engine Run Time Bins (Stored)";
            internal static readonly string NOxBinning100HourVehicleFuelConsumptionBinsStored = "NOx Binning 100-Hour – Vehicle Fuel Consumption Bins (Stored)";
            internal static readonly string NOxBinningValidNOxNOxMassEngineOutBinsLifetime = "NOx Binning Valid NOx Data – NOx Mass/Engine- Out Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxNOxMassTailpipeBinsLifetime = "NOx Binning Valid NOx Data – NOx Mass/Tailpipe Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxEngineOutputEnergyBinsLifetime = "NOx Binning Valid NOx Data – Engine Output Energy Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxDistanceTraveledBinsLifetime = "NOx Binning Valid NOx Data – Distance Traveled Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxEngineRunTimeBinsLifetime = "NOx Binning Valid NOx Data – Engine Run Time Bins (Lifetime)";
            internal static readonly string NOxBinningValidNOxVehicleFuelConsumptionBinsLifetime = "NOx Binning Valid NOx Data – Vehicle Fuel Consumption Bins (Lifetime)";
            internal static readonly string NOxBinningEngineActivityEngineOutputEnergyBinsLifetime = "NOx Binning Engine Activity – Engine Output Energy Bins (Lifetime)";
            internal static readonly string NOxBinningEngineActivityDistanceTraveledBinsLifetime = "NOx Binning Engine Activity – Distance Traveled Bins (Lifetime)";
            internal static readonly string NOxBinningEngineActivityEngineRunTimeBinsLifetime = "NOx Binning Engine Activity – Engine Run Time Bins (Lifetime)";
            internal static readonly string NOxBinningEngineActivityVehicleFuelConsumptionBinsLifetime = "NOx Binning Engine Activity – Vehicle Fuel Consumption Bins (Lifetime)";
            /// <summary>
            /// These two runtime labels include '(in hours and minutes)' in the text. Six odometer
            /// labels follow (start and finish for the most recent, 2nd and 3rd most recent filter
            /// regeneration events), then a lifetime counter.
            /// </summary>
            internal static readonly string TotalRuntimeWithNoDeliveryOfReductantUsedToControlNOxEmissions = "Total Runtime (in hours and minutes) With No Delivery Of Reductant Used To Control NOx Emissions";
            internal static readonly string TotalRuntimeWithExhaustTemperatureBelow200DegreesCelsius = "Total Runtime (in hours and minutes) With Exhaust Temperature Below 200 Degrees Celsius";
            internal static readonly string OdometerReadingAtStartOfMostRecentPMFilterRegenerationEvent = "Odometer Reading At Start Of Most Recent PM Filter Regeneration Event";
            internal static readonly string OdometerReadingAtFinishOfMostRecentPMFilterRegenerationEvent = "Odometer Reading At Finish Of Most Recent PM Filter Regeneration Event";
            internal static readonly string OdometerReadingAtStartOf2ndMostRecentPMFilterRegenerationEvent = "Odometer Reading At Start Of 2nd Most Recent PM Filter Regeneration Event";
            internal static readonly string OdometerReadingAtFinishOf2ndMostRecentPMFilterRegenerationEvent = "Odometer Reading At Finish Of 2nd Most Recent PM Filter Regeneration Event";
            internal static readonly string OdometerReadingAtStartOf3rdMostRecentPMFilterRegenerationEvent = "Odometer Reading At Start Of 3rd Most Recent PM Filter Regeneration Event";
            internal static readonly string OdometerReadingAtFinishOf3rdMostRecentPMFilterRegenerationEvent = "Odometer Reading At Finish Of 3rd Most Recent PM Filter Regeneration Event";
            internal static readonly string LifetimeCounterOfPMFilterRegenerationEvents = "Lifetime Counter Of PM Filter Regeneration Events";
            /// <summary>
            /// Rated power and rated speed are separate labels, each with text equal to its
            /// identifier split into words.
            /// </summary>
            internal static readonly string EngineRatedPower = "Engine Rated Power";
            internal static readonly string EngineRatedSpeed = "Engine Rated Speed";
            internal static readonly string MonitorActivityDenominator = "Monitor Activity Denominator";
            /// <summary>
            /// The high voltage battery labels keep the hyphen in 'Amp-Hours' only in the text; the
            /// identifier runs the words together.
            /// </summary>
            internal static readonly string HighVoltageBatteryNetAmpHours = "High Voltage Battery Net Amp-Hours";
            internal static readonly string HighVoltageBatteryNetEnergy = "High Voltage Battery Net Energy";
            /// <summary>
            /// The OBD monitoring conditions label and the bare IgnitionCounter label have no
            /// window word.
            /// </summary>
            internal static readonly string OBDMonitoringConditionsEncounteredCounts = "OBD Monitoring Conditions Encountered Counts";
            internal static readonly string IgnitionCounter = "Ignition Counter";
            /// <summary>
            /// The ten current-cycle measures each end in ' -Current', with a space before the
            /// hyphen and none after. The EWMA block below lists the same ten in the same order, so
            /// the Nth current label pairs with the Nth EWMA label; the third of each is catalyst
            /// heat energy at the cold start tracking catalyst temperature.
            /// </summary>
            internal static readonly string CatalystHeatEnergyAtFTPColdStartTrackingTimeCurrent = "Catalyst Heat Energy at FTP Cold Start Tracking Time -Current";
            internal static readonly string CatalystHeatEnergyAtFTPEngineOutputEnergyCurrent = "Catalyst Heat Energy at FTP Engine Output Energy -Current";
            internal static readonly string CatalystHeatEnergyAtFTPColdStartTrackingCatalystTemperatureCurrent = "Catalyst Heat Energy at FTP Cold Start Tracking Catalyst Temperature -Current";
            internal static readonly string EngineOutputEnergyAtFTPColdStartTrackingTimeCurrent = "Engine Output Energy at FTP Cold Start Tracking Time -Current";
            internal static readonly string EngineOutputEnergyAtFTPColdStartTrackingCatalystTemperatureCurrent = "Engine Output Energy At FTP Cold Start Tracking Catalyst Temperature -Current";
            internal static readonly string EGRMassAtFTPColdStartTrackingTimeCurrent = "EGR Mass At FTP Cold Start Tracking Time -Current";
            internal static readonly string EGRMassAtFTPEngineOutputEnergyCurrent = "EGR Mass At FTP Engine Output Energy -Current";
            internal static readonly string EGRMassAtFTPColdStartTrackingCatalystTemperatureCurrent = "EGR Mass At FTP Cold Start Tracking Catalyst Temperature -Current";
            internal static readonly string TimeUntilFTPEngineOutputEnergyCurrent = "Time Until FTP Engine Output Energy -Current";
            internal static readonly string TimeUntilFTPCatalystColdStartTrackingTemperatureCurrent = "Time Until FTP Catalyst Cold Start Tracking Temperature -Current";
            internal static readonly string CatalystHeatEnergyAtFTPColdStartTrackingTimeEWMA = "Catalyst Heat Energy at FTP Cold Start Tracking Time EWMA";
            internal static readonly string CatalystHeatEnergyAtFTPEngineOutputEnergyEWMA = "Catalyst Heat Energy at FTP Engine Output Energy EWMA";
            internal static readonly string CatalystHeatEnergyAtFTPColdStartTrackingCatalystTemperatureEWMA = "Catalyst Heat Energy at FTP Cold Start Tracking Catalyst Temperature EWMA";
            internal static readonly string EngineOutputEnergyAtFTPColdStartTrackingTimeEWMA = "Engine Output Energy at FTP Cold Start Tracking Time EWMA";
            internal static readonly string EngineOutputEnergyAtFTPColdStartTrackingCatalystTemperatureEWMA = "Engine Output Energy At FTP Cold Start Tracking Catalyst Temperature EWMA";
            internal static readonly string EGRMassAtFTPColdStartTrackingTimeEWMA = "EGR Mass At FTP Cold Start Tracking Time EWMA";
            internal static readonly string EGRMassAtFTPEngineOutputEnergyEWMA = "EGR Mass At FTP Engine Output Energy EWMA";
            internal static readonly string EGRMassAtFTPColdStartTrackingCatalystTemperatureEWMA = "EGR Mass At FTP Cold Start Tracking Catalyst Temperature EWMA";
            internal static readonly string TimeUntilFTPEngineOutputEnergyEWMA = "Time Until FTP Engine Output Energy EWMA";
            internal static readonly string TimeUntilFTPCatalystColdStartTrackingTemperatureEWMA = "Time Until FTP Catalyst Cold Start Tracking Temperature EWMA";
            /// <summary>
            /// From here the battery and energy labels return to the ' : Recent' and ' : Lifetime'
            /// form, each text being the matching Names text plus that suffix, with Recent first.
            /// </summary>
            internal static readonly string TotalNetBatteryCurrentInPropulsionSystemActiveOperationRecent = "Total Net Battery Current In Propulsion System Active Operation : Recent";
            internal static readonly string TotalNetBatteryCurrentInPropulsionSystemActiveOperationLifetime = "Total Net Battery Current In Propulsion System Active Operation : Lifetime";
            internal static readonly string TotalNetEnergyConsumedInPropulsionSystemActiveOperationRecent = "Total Net Energy Consumed In Propulsion System Active Operation : Recent";
            internal static readonly string TotalNetEnergyConsumedInPropulsionSystemActiveOperationLifetime = "Total Net Energy Consumed In Propulsion System Active Operation : Lifetime";
            internal static readonly string TotalEnergyIntoBatteryDuringPropulsionSystemActiveRecent = "Total Energy Into Battery During Propulsion System Active : Recent";
            internal static readonly string TotalEnergyIntoBatteryDuringPropulsionSystemActiveLifetime = "Total Energy Into Battery During Propulsion System Active : Lifetime";
            internal static readonly string TotalGridEnergyIntoBatteryDuringOffBoardChargingRecent = "Total Grid Energy Into Battery During Off Board Charging : Recent";
            internal static readonly string TotalGridEnergyIntoBatteryDuringOffBoardChargingLifetime = "Total Grid Energy Into Battery During Off Board Charging : Lifetime";
            internal static readonly string TotalGridEnergyIntoBatteryFromOffBoardDirectCurrentChargingRecent = "Total Grid Energy Into Battery From Off Board Direct Current Charging : Recent";
            internal static readonly string TotalGridEnergyIntoBatteryFromOffBoardDirectCurrentChargingLifetime = "Total Grid Energy Into Battery From Off Board Direct Current Charging : Lifetime";
            internal static readonly string TotalGridEnergyIntoBatteryFromOffBoardACChargingRecent = "Total Grid Energy Into Battery From Off Board AC Charging : Recent";
            internal static readonly string TotalGridEnergyIntoBatteryFromOffBoardACChargingLifetime = "Total Grid Energy Into Battery From Off Board AC Charging : Lifetime";
            internal static readonly string TotalBatteryEnergySuppliedToAnOffBoardUsageDuringPropulsionSystemNonActiveOperationRecent = "Total Battery Energy Supplied To An Off Board Usage During Propulsion System Non Active Operation : Recent";
            internal static readonly string TotalBatteryEnergySuppliedToAnOffBoardUsageDuringPropulsionSystemNonActiveOperationLifetime = "Total Battery Energy Supplied To An Off Board Usage During Propulsion System Non Active Operation : Lifetime";
            internal static readonly string PositiveKineticEnergyZEVRecent = "Positive Kinetic Energy - ZEV : Recent";
            internal static readonly string PositiveKineticEnergyZEVLifetime = "Positive Kinetic Energy - ZEV : Lifetime";
            internal static readonly string TotalDistanceTraveledZEVRecent = "Total Distance Traveled - ZEV : Recent";
            internal static readonly string TotalDistanceTraveledZEVLifetime = "Total Distance Traveled - ZEV : Lifetime";
            /// <summary>
            /// The three average-temperature states each have a Recent then Lifetime label,
            /// following the order of the three average-temperature fields.
            /// </summary>
            internal static readonly string AverageBatteryTemperatureDuringPropulsionSystemActiveRecent = "Average Battery Temperature During Propulsion System Active : Recent";
            internal static readonly string AverageBatteryTemperatureDuringPropulsionSystemActiveLifetime = "Average Battery Temperature During Propulsion System Active : Lifetime";
            internal static readonly string AverageBatteryTemperatureDuringChargingRecent = "Average Battery Temperature During Charging : Recent";
            internal static readonly string AverageBatteryTemperatureDuringChargingLifetime = "Average Battery Temperature During Charging : Lifetime";
            internal static readonly string AverageBatteryTemperatureWhileVehicleRecent = "Average Battery Temperature While Vehicle : Recent";
            internal static readonly string AverageBatteryTemperatureWhileVehicleLifetime = "Average Battery Temperature While Vehicle : Lifetime";
            /// <summary>
            /// The time-at-temperature labels exist only in Lifetime form, six per operating state,
            /// ordered below 1, 1–2, 2–3, 3–4, 4–5, above 5. The three states give 18 labels.
            /// </summary>
            internal static readonly string BatteryPackTimeAtTemperatureDuringPSABelowRange1Lifetime = "Battery Pack Time At Temperature During Propulsion System Active Below Range 1 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringPSAWithinRange1AndRange2Lifetime = "Battery Pack Time At Temperature During Propulsion System Active Within Range 1 And Range 2 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringPSAWithinRange2AndRange3Lifetime = "Battery Pack Time At Temperature During Propulsion System Active Within Range 2 And Range 3 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringPSAWithinRange3AndRange4Lifetime = "Battery Pack Time At Temperature During Propulsion System Active Within Range 3 And Range 4 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringPSAWithinRange4AndRange5Lifetime = "Battery Pack Time At Temperature During Propulsion System Active Within Range 4 And Range 5 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringPSAAboveRange5Lifetime = "Battery Pack Time At Temperature During Propulsion System Active Above Range 5 : Lifetime";
            /// <summary>
            /// The charging set says 'During Charging' in identifier and text, whereas the Names
            /// entry for that state says 'With Vehicle Charging'. Matching on the state words must
            /// allow for both phrasings.
            /// </summary>
            internal static readonly string BatteryPackTimeAtTemperatureDuringChargingBelowRange1Lifetime = "Battery Pack Time At Temperature During Charging Below Range 1 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringChargingWithinRange1AndRange2Lifetime = "Battery Pack Time At Temperature During Charging Within Range 1 And Range 2 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringChargingWithinRange2AndRange3Lifetime = "Battery Pack Time At Temperature During Charging Within Range 2 And Range 3 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringChargingWithinRange3AndRange4Lifetime = "Battery Pack Time At Temperature During Charging Within Range 3 And Range 4 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringChargingWithinRange4AndRange5Lifetime = "Battery Pack Time At Temperature During Charging Within Range 4 And Range 5 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringChargingAboveRange5Lifetime = "Battery Pack Time At Temperature During Charging Above Range 5 : Lifetime";
            /// <summary>
            /// A label's bucket can be read from its text: 'Below Range 1', 'Within Range n And
            /// Range n+1' or 'Above Range 5'.
            /// </summary>
            internal static readonly string BatteryPackTimeAtTemperatureDuringVehicleOffBelowRange1Lifetime = "Battery Pack Time At Temperature During Vehicle Off Below Range 1 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringVehicleOffWithinRange1AndRange2Lifetime = "Battery Pack Time At Temperature During Vehicle Off Within Range 1 And Range 2 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringVehicleOffWithinRange2AndRange3Lifetime = "Battery Pack Time At Temperature During Vehicle Off Within Range 2 And Range 3 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringVehicleOffWithinRange3AndRange4Lifetime = "Battery Pack Time At Temperature During Vehicle Off Within Range 3 And Range 4 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringVehicleOffWithinRange4AndRange5Lifetime = "Battery Pack Time At Temperature During Vehicle Off Within Range 4 And Range 5 : Lifetime";
            internal static readonly string BatteryPackTimeAtTemperatureDuringVehicleOffAboveRange5Lifetime = "Battery Pack Time At Temperature During Vehicle Off Above Range 5 : Lifetime";
            /// <summary>
            /// The lifetime pack temperature extremes and average are three separate labels, all in
            /// ' : Lifetime' form.
            /// </summary>
            internal static readonly string MaximumBatteryPackTemperatureLifetime = "Maximum Battery Pack Temperature : Lifetime";
            internal static readonly string MinimumBatteryPackTemperatureLifetime = "Minimum Battery Pack Temperature : Lifetime";
            internal static readonly string AverageBatteryPackTemperatureLifetime = "Average Battery Pack Temperature : Lifetime";
            internal static readonly string TotalNumberOfPropulsionSystemActiveEventsRecent = "Total Number Of Propulsion System Active Events : Recent";
            internal static readonly string TotalNumberOfPropulsionSystemActiveEventsLifetime = "Total Number Of Propulsion System Active Events : Lifetime";
            /// <summary>
            /// The depth-of-discharge Recent labels run over ranges 1 to 7: below 1, six 'Within'
            /// buckets and above 7, eight labels. The Lifetime block repeats them in the same
            /// order, so the Nth Recent label pairs with the Nth Lifetime label.
            /// </summary>
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterBelowRange1Recent = "Energy Storage System Depth Of Discharge Counter Below Range 1 : Recent";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange1AndRange2Recent = "Energy Storage System Depth Of Discharge Counter Within Range 1 And Range 2 : Recent";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange2AndRange3Recent = "Energy Storage System Depth Of Discharge Counter Within Range 2 And Range 3 : Recent";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange3AndRange4Recent = "Energy Storage System Depth Of Discharge Counter Within Range 3 And Range 4 : Recent";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange4AndRange5Recent = "Energy Storage System Depth Of Discharge Counter Within Range 4 And Range 5 : Recent";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange5AndRange6Recent = "Energy Storage System Depth Of Discharge Counter Within Range 5 And Range 6 : Recent";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange6AndRange7Recent = "Energy Storage System Depth Of Discharge Counter Within Range 6 And Range 7 : Recent";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterAboveRange7Recent = "Energy Storage System Depth Of Discharge Counter Above Range 7 : Recent";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterBelowRange1Lifetime = "Energy Storage System Depth Of Discharge Counter Below Range 1 : Lifetime";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange1AndRange2Lifetime = "Energy Storage System Depth Of Discharge Counter Within Range 1 And Range 2 : Lifetime";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange2AndRange3Lifetime = "Energy Storage System Depth Of Discharge Counter Within Range 2 And Range 3 : Lifetime";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange3AndRange4Lifetime = "Energy Storage System Depth Of Discharge Counter Within Range 3 And Range 4 : Lifetime";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange4AndRange5Lifetime = "Energy Storage System Depth Of Discharge Counter Within Range 4 And Range 5 : Lifetime";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange5AndRange6Lifetime = "Energy Storage System Depth Of Discharge Counter Within Range 5 And Range 6 : Lifetime";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterWithinRange6AndRange7Lifetime = "Energy Storage System Depth Of Discharge Counter Within Range 6 And Range 7 : Lifetime";
            internal static readonly string EnergyStorageSystemDepthOfDischargeCounterAboveRange7Lifetime = "Energy Storage System Depth Of Discharge Counter Above Range 7 : Lifetime";
            /// <summary>
            /// These three axis labels carry no window word, unlike the bucketed counters and
            /// timers they sit beside.
            /// </summary>
            internal static readonly string EnergyStorageSystemTimeAtTemperatureRangeAxis = "Energy Storage System Time At Temperature Range Axis";
            internal static readonly string EnergyStorageSystemCumulativeTimeAtStateOfChargeRangeAxis = "Energy Storage System Cumulative Time At State Of Charge Range Axis";
            internal static readonly string EnergyStorageSystemDepthOfDischargeChargeCycleCountersRangeAxis = "Energy Storage System Depth Of Discharge Charge Cycle Counting Range Axis";
            /// <summary>
            /// The fuel cell quantities are fuel consumed, active time and energy generated, each
            /// as a Recent then Lifetime pair.
            /// </summary>
            internal static readonly string TotalFuelCellFuelConsumedRecent = "Total Fuel Cell Fuel Consumed : Recent";
            internal static readonly string TotalFuelCellFuelConsumedLifetime = "Total Fuel Cell Fuel Consumed : Lifetime";
            internal static readonly string TotalFuelCellActiveTimeRecent = "Total Fuel Cell Active Time : Recent";
            internal static readonly string TotalFuelCellActiveTimeLifetime = "Total Fuel Cell Active Time : Lifetime";
            internal static readonly string TotalFuelCellSystemEnergyGeneratedRecent = "Total Fuel Cell System Energy Generated : Recent";
            internal static readonly string TotalFuelCellSystemEnergyGeneratedLifetime = "Total Fuel Cell System Energy Generated : Lifetime";
            /// <summary>
            /// The traction motor labels run A to E, Recent then Lifetime for each motor, ten
            /// labels.
            /// </summary>
            internal static readonly string ElectricTractionMotorATotalOutputEnergyRecent = "Electric Traction Motor A Total Output Energy : Recent";
            internal static readonly string ElectricTractionMotorATotalOutputEnergyLifetime = "Electric Traction Motor A Total Output Energy : Lifetime";
            internal static readonly string ElectricTractionMotorBTotalOutputEnergyRecent = "Electric Traction Motor B Total Output Energy : Recent";
            internal static readonly string ElectricTractionMotorBTotalOutputEnergyLifetime = "Electric Traction Motor B Total Output Energy : Lifetime";
            internal static readonly string ElectricTractionMotorCTotalOutputEnergyRecent = "Electric Traction Motor C Total Output Energy : Recent";
            internal static readonly string ElectricTractionMotorCTotalOutputEnergyLifetime = "Electric Traction Motor C Total Output Energy : Lifetime";
            internal static readonly string ElectricTractionMotorDTotalOutputEnergyRecent = "Electric Traction Motor D Total Output Energy : Recent";
            internal static readonly string ElectricTractionMotorDTotalOutputEnergyLifetime = "Electric Traction Motor D Total Output Energy : Lifetime";
            internal static readonly string ElectricTractionMotorETotalOutputEnergyRecent = "Electric Traction Motor E Total Output Energy : Recent";
            internal static readonly string ElectricTractionMotorETotalOutputEnergyLifetime = "Electric Traction Motor E Total Output Energy : Lifetime";
            /// <summary>
            /// These six single-value labels repeat their Names text exactly, including the
            /// shortened V2X distance text.
            /// </summary>
            internal static readonly string DateofManufactureOfVehicle = "Date Of Manufacture Of Vehicle";
            internal static readonly string EnergyStorageDistanceTraveledDuringV2XVirtualDistance = "Distance Traveled During V2X Virtual Distance";
            internal static readonly string V2XRatio = "V2X Ratio";
            internal static readonly string CertifiedEnergyConsumption = "Certified Energy Consumption";
            internal static readonly string ElapsedTimeSinceLastChargedByMoreThan50PercentSwingDays = "Elapsed Time Since Last Charged By More Than 50 Percent Swing Days";
            internal static readonly string CertifiedUsableBatteryEnergyMeasured = "Certified Usable Battery Energy Measured";
            /// <summary>
            /// The state-of-charge labels use ranges 1 to 7 like the depth-of-discharge counters,
            /// eight buckets per window. For the propulsion-active state, the eight Recent labels
            /// come first, then the eight Lifetime ones.
            /// </summary>
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSABelowRange1Recent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Below Range 1 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange1AndRange2Recent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 1 And Range 2 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange2AndRange3Recent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 2 And Range 3 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange3AndRange4Recent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 3 And Range 4 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange4AndRange5Recent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 4 And Range 5 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange5AndRange6Recent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 5 And Range 6 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange6AndRange7Recent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 6 And Range 7 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAAboveRange7Recent = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Above Range 7 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSABelowRange1Lifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Below Range 1 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange1AndRange2Lifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 1 And Range 2 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange2AndRange3Lifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 2 And Range 3 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange3AndRange4Lifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 3 And Range 4 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange4AndRange5Lifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 4 And Range 5 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange5AndRange6Lifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 5 And Range 6 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAWithinRange6AndRange7Lifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Within Range 6 And Range 7 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringPSAAboveRange7Lifetime = "Energy Storage Accumulated Time At State Of Charge During Propulsion System Active Above Range 7 : Lifetime";
            /// <summary>
            /// The charging state follows the same sixteen-label layout. Its text says 'During
            /// Charging' while the matching Names text says 'During Vehicle Charging'.
            /// </summary>
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingBelowRange1Recent = "Energy Storage Accumulated Time At State Of Charge During Charging Below Range 1 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange1AndRange2Recent = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 1 And Range 2 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange2AndRange3Recent = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 2 And Range 3 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange3AndRange4Recent = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 3 And Range 4 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange4AndRange5Recent = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 4 And Range 5 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange5AndRange6Recent = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 5 And Range 6 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange6AndRange7Recent = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 6 And Range 7 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingAboveRange7Recent = "Energy Storage Accumulated Time At State Of Charge During Charging Above Range 7 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingBelowRange1Lifetime = "Energy Storage Accumulated Time At State Of Charge During Charging Below Range 1 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange1AndRange2Lifetime = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 1 And Range 2 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange2AndRange3Lifetime = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 2 And Range 3 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange3AndRange4Lifetime = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 3 And Range 4 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange4AndRange5Lifetime = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 4 And Range 5 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange5AndRange6Lifetime = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 5 And Range 6 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingWithinRange6AndRange7Lifetime = "Energy Storage Accumulated Time At State Of Charge During Charging Within Range 6 And Range 7 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringChargingAboveRange7Lifetime = "Energy Storage Accumulated Time At State Of Charge During Charging Above Range 7 : Lifetime";
            /// <summary>
            /// The vehicle-off state completes the set, again eight Recent labels then eight
            /// Lifetime labels.
            /// </summary>
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffBelowRange1Recent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Below Range 1 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange1AndRange2Recent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 1 And Range 2 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange2AndRange3Recent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 2 And Range 3 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange3AndRange4Recent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 3 And Range 4 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange4AndRange5Recent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 4 And Range 5 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange5AndRange6Recent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 5 And Range 6 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange6AndRange7Recent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 6 And Range 7 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffAboveRange7Recent = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Above Range 7 : Recent";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffBelowRange1Lifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Below Range 1 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange1AndRange2Lifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 1 And Range 2 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange2AndRange3Lifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 2 And Range 3 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange3AndRange4Lifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 3 And Range 4 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange4AndRange5Lifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 4 And Range 5 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange5AndRange6Lifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 5 And Range 6 : Lifetime";
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffWithinRange6AndRange7Lifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Within Range 6 And Range 7 : Lifetime";
            /// <summary>
            /// This closes the 48 state-of-charge labels, 3 states × 2 windows × 8 buckets, the
            /// largest range-bucketed block in ValueNames.
            /// </summary>
            internal static readonly string EnergyStorageAccumulatedTimeAtStateOfChargeDuringVehicleOffAboveRange7Lifetime = "Energy Storage Accumulated Time At State Of Charge During Vehicle Off Above Range 7 : Lifetime";
        }
    }
}
