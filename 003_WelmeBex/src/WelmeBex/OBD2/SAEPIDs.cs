/*
 * Declares a catalogue object that exposes one public readonly SAEPID field per named vehicle data
 * item. It also offers an All property that returns a privately held SAEPID array, and a private
 * nested table of string constants whose values spell each field's identifier. Only code inside
 * this assembly can create an instance, because the only constructor is internal and takes no
 * arguments. The readonly fields and the Names constants are declared in the same order, one
 * constant per field, with each constant named and valued after its field.
 */
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Public, so any assembly can read its members, but code outside this assembly must get an
	/// instance from code inside it, because it can't call the constructor with new. Every public
	/// field is readonly, so once construction finishes no caller can point one at a different
	/// SAEPID. The only member that isn't a readonly field is the All property.
	/// </summary>
	public class SAEPIDs
	{

		#region Instantiation
		
		/// <summary>
		/// NoInlining tells the JIT to keep this constructor as a separate call rather than copying
		/// its body into the caller. It therefore shows up as its own frame in stack traces and
		/// profilers even though its body is empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal SAEPIDs()
		{
				
		}
		
		#endregion
		
		#region Properties
	
		/// <summary>
		/// Holds the array behind All. It is private and, unlike the public fields below, not
		/// readonly, so only code inside SAEPIDs can assign or replace it, and it can do so at any
		/// time, not only during construction.
		/// </summary>
		private SAEPID[] all; 
		/// <summary>
		/// Get-only: there is no setter, so outside code can't swap in another array. The getter
		/// returns the field itself rather than a copy, so a caller that writes into an element
		/// changes what every later reader of All sees. Copy the array before reordering or editing
		/// it.
		/// </summary>
		public SAEPID[] All
		{
			// Same JIT no-inline hint as the constructor. Each read of All stays a real method
			// call instead of being folded into a direct load of the field at the call site.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get 
			{
				return all;
			}
		}
		
		#endregion
		
		#region Fields
		
		/// <summary>
		/// Each field here is public readonly, so the language lets it be assigned only in its
		/// declaration or in a SAEPIDs constructor, and it keeps that value for the life of the
		/// instance. Each field has a string constant in Names under the same identifier whose text
		/// matches the identifier exactly.
		/// </summary>
		public readonly SAEPID SupportedPIDs0;
		public readonly SAEPID MonitorStatus;
		public readonly SAEPID FreezeFrameDTC;
		public readonly SAEPID FuelSystem1Status;
		public readonly SAEPID FuelSystem2Status;
		public readonly SAEPID EngineLoad;
		public readonly SAEPID EngineCoolantTemp;
		/// <summary>
		/// The fuel trim fields are declared in the order short-term bank 1, short-term bank 3,
		/// long-term bank 1, long-term bank 3, and only then the bank 2 and bank 4 pairs. Anything
		/// that walks the fields in declaration order sees 1, 3, 1, 3, 2, 4, 2, 4, not numeric bank
		/// order.
		/// </summary>
		public readonly SAEPID ShortTermFuelTrimBank1;
		public readonly SAEPID ShortTermFuelTrimBank3;
		public readonly SAEPID LongTermFuelTrimBank1; 
		public readonly SAEPID LongTermFuelTrimBank3; 
		public readonly SAEPID ShortTermFuelTrimBank2;
		public readonly SAEPID ShortTermFuelTrimBank4;
		public readonly SAEPID LongTermFuelTrimBank2; 
		public readonly SAEPID LongTermFuelTrimBank4; 
		public readonly SAEPID FuelPressure;
		public readonly SAEPID IntakeManifoldPressure;
		public readonly SAEPID EngineRPM;
		public readonly SAEPID VehicleSpeed;
		public readonly SAEPID TimingAdvance;
		public readonly SAEPID IntakeAirTemperature;
		public readonly SAEPID MassAirFlowRate;
		public readonly SAEPID ThrottlePosition;
		public readonly SAEPID SecondaryAirStatus;
		/// <summary>
		/// OxygenSensorsPresent and OxygenSensorsPresent2 are two separate fields with separate
		/// Names entries. Code that picks one by name must use the exact identifier, since the
		/// trailing 2 is the only difference.
		/// </summary>
		public readonly SAEPID OxygenSensorsPresent;
		/// <summary>
		/// Sensors 1 to 8 each get two adjacent fields, a voltage field followed by a short-term
		/// fuel trim field. The pattern repeats eight times, giving sixteen fields numbered in
		/// order.
		/// </summary>
		public readonly SAEPID OxygenSensor1Voltage; 
		public readonly SAEPID OxygenSensor1ShortTermFuelTrim;
		public readonly SAEPID OxygenSensor2Voltage;
		public readonly SAEPID OxygenSensor2ShortTermFuelTrim;
		public readonly SAEPID OxygenSensor3Voltage; 
		public readonly SAEPID OxygenSensor3ShortTermFuelTrim;
		public readonly SAEPID OxygenSensor4Voltage; 
		public readonly SAEPID OxygenSensor4ShortTermFuelTrim;
		public readonly SAEPID OxygenSensor5Voltage; 
		public readonly SAEPID OxygenSensor5ShortTermFuelTrim;
		public readonly SAEPID OxygenSensor6Voltage; 
		public readonly SAEPID OxygenSensor6ShortTermFuelTrim;
		public readonly SAEPID OxygenSensor7Voltage; 
		public readonly SAEPID OxygenSensor7ShortTermFuelTrim;
		public readonly SAEPID OxygenSensor8Voltage; 
		public readonly SAEPID OxygenSensor8ShortTermFuelTrim;
		public readonly SAEPID OBDStandard;
		public readonly SAEPID OxygenSensorsPresent2;
		public readonly SAEPID AuxiliaryInputStatus;
		public readonly SAEPID RunTimeSinceEngineStart;
		/// <summary>
		/// SupportedPIDs1 is the second of six SupportedPIDs fields, numbered 0 through 5. They are
		/// spread through the list rather than grouped together, and each one opens a new run of
		/// declarations.
		/// </summary>
		public readonly SAEPID SupportedPIDs1;
		public readonly SAEPID DistanceTraveledWithMILOn;
		public readonly SAEPID FuelRailPressureRelative;
		public readonly SAEPID FuelRailPressure;
		/// <summary>
		/// Sensors 1 to 8 again come in adjacent pairs, here a lambda wide-range field then a
		/// voltage wide-range field, sixteen fields in all, ordered by sensor number.
		/// </summary>
		public readonly SAEPID OxygenSensor1LambdaWideRange;
		public readonly SAEPID OxygenSensor1VoltageWideRange;
		public readonly SAEPID OxygenSensor2LambdaWideRange;
		public readonly SAEPID OxygenSensor2VoltageWideRange;
		public readonly SAEPID OxygenSensor3LambdaWideRange;
		public readonly SAEPID OxygenSensor3VoltageWideRange;
		public readonly SAEPID OxygenSensor4LambdaWideRange;
		public readonly SAEPID OxygenSensor4VoltageWideRange;
		public readonly SAEPID OxygenSensor5LambdaWideRange;
		public readonly SAEPID OxygenSensor5VoltageWideRange;
		public readonly SAEPID OxygenSensor6LambdaWideRange;
		public readonly SAEPID OxygenSensor6VoltageWideRange;
		public readonly SAEPID OxygenSensor7LambdaWideRange;
		public readonly SAEPID OxygenSensor7VoltageWideRange;
		public readonly SAEPID OxygenSensor8LambdaWideRange;
		public readonly SAEPID OxygenSensor8VoltageWideRange;
		public readonly SAEPID CommandedEGR;
		public readonly SAEPID EGRError; 
		public readonly SAEPID CommandedEvaporativePurge; 
		public readonly SAEPID FuelLevelInput;
		public readonly SAEPID NumWarmUpsSinceCodesCleared;
		public readonly SAEPID DistanceSinceCodesCleared;
		public readonly SAEPID EvapSystemVaporPressure;
		public readonly SAEPID BarometricPressure;
		/// <summary>
		/// Follows the same eight-sensor pairing as the wide-range voltage run above. The first
		/// field of each pair ends in LambdaWideRangeCurrent and the second in CurrentWideRange, so
		/// these identifiers differ from the voltage run only in those words.
		/// </summary>
		public readonly SAEPID OxygenSensor1LambdaWideRangeCurrent;
		public readonly SAEPID OxygenSensor1CurrentWideRange;
		public readonly SAEPID OxygenSensor2LambdaWideRangeCurrent;
		public readonly SAEPID OxygenSensor2CurrentWideRange;
		public readonly SAEPID OxygenSensor3LambdaWideRangeCurrent;
		public readonly SAEPID OxygenSensor3CurrentWideRange;
		public readonly SAEPID OxygenSensor4LambdaWideRangeCurrent;
		public readonly SAEPID OxygenSensor4CurrentWideRange;
		public readonly SAEPID OxygenSensor5LambdaWideRangeCurrent;
		public readonly SAEPID OxygenSensor5CurrentWideRange;
		public readonly SAEPID OxygenSensor6LambdaWideRangeCurrent;
		public readonly SAEPID OxygenSensor6CurrentWideRange;
		public readonly SAEPID OxygenSensor7LambdaWideRangeCurrent;
		public readonly SAEPID OxygenSensor7CurrentWideRange;
		public readonly SAEPID OxygenSensor8LambdaWideRangeCurrent;
		public readonly SAEPID OxygenSensor8CurrentWideRange;
		/// <summary>
		/// Catalyst temperatures are ordered by sensor first and bank second: bank 1 then bank 2
		/// for sensor 1, followed by bank 1 then bank 2 for sensor 2.
		/// </summary>
		public readonly SAEPID CatalystTemperatureBank1Sensor1;
		public readonly SAEPID CatalystTemperatureBank2Sensor1;
		public readonly SAEPID CatalystTemperatureBank1Sensor2;
		public readonly SAEPID CatalystTemperatureBank2Sensor2;
		/// <summary>
		/// SupportedPIDs2 is the third support field. The fields after it up to SupportedPIDs3
		/// carry single values, apart from the paired test configuration fields and the secondary
		/// trim group.
		/// </summary>
		public readonly SAEPID SupportedPIDs2;
		public readonly SAEPID MonitorStatusThisDriveCycle;
		public readonly SAEPID ControlModuleVoltage;
		public readonly SAEPID AbsoluteLoadValue;
		public readonly SAEPID CommandEquivalenceRatio;
		public readonly SAEPID RelativeThrottlePosition;
		public readonly SAEPID AmbientAirTemp;
		public readonly SAEPID AbsoluteThrottlePositionB;
		public readonly SAEPID AbsoluteThrottlePositionC;
		public readonly SAEPID AcceleratorPedalPositionD;
		public readonly SAEPID AcceleratorPedalPositionE;
		public readonly SAEPID AcceleratorPedalPositionF;
		public readonly SAEPID CommandedThrottleActuator;
		public readonly SAEPID TimeRunWithMILOn;
		public readonly SAEPID TimeSinceTroubleCodesCleared;
		public readonly SAEPID TestConfiguration1;
		public readonly SAEPID TestConfiguration2;
		public readonly SAEPID FuelType;
		public readonly SAEPID AlcoholFuelPercentage;
		public readonly SAEPID AbsoluteEvapSystemVaporPressure;
		public readonly SAEPID EvapSystemVaporPressure2;
		/// <summary>
		/// The secondary oxygen sensor trim fields repeat the bank order used by the fuel trim
		/// fields, 1, 3, 1, 3, 2, 4, 2, 4, with short-term and long-term alternating in pairs.
		/// </summary>
		public readonly SAEPID ShortTermSecondaryOxygenSensorTrimBank1;
		public readonly SAEPID ShortTermSecondaryOxygenSensorTrimBank3;
		public readonly SAEPID LongTermSecondaryOxygenSensorTrimBank1; 
		public readonly SAEPID LongTermSecondaryOxygenSensorTrimBank3;
		public readonly SAEPID ShortTermSecondaryOxygenSensorTrimBank2;
		public readonly SAEPID ShortTermSecondaryOxygenSensorTrimBank4;
		public readonly SAEPID LongTermSecondaryOxygenSensorTrimBank2;
		public readonly SAEPID LongTermSecondaryOxygenSensorTrimBank4;
		public readonly SAEPID AbsoluteFuelRailPressure;
		public readonly SAEPID RelativeAcceleratorPedalPosition;
		public readonly SAEPID HybridBatteryRemaining;
		public readonly SAEPID EngineOilTemperature;
		public readonly SAEPID FuelInjectionTiming;
		public readonly SAEPID FuelRate;
		public readonly SAEPID EmissionRequirements;
		/// <summary>
		/// From SupportedPIDs3 onward many groups open with a field whose name ends in Supported,
		/// followed by the fields that group covers. For example, MassAirFlowSensorABSupported is
		/// followed by MassAirFlowSensorA and MassAirFlowSensorB.
		/// </summary>
		public readonly SAEPID SupportedPIDs3;
		/// <summary>
		/// The torque fields come as a run: driver demand, actual, reference, then the idle point
		/// followed by points 2 to 5. The idle point takes the place of a point 1 field.
		/// </summary>
		public readonly SAEPID DriverDemandEnginePercentTorque;
		public readonly SAEPID ActualEnginePercentTorque;
		public readonly SAEPID EngineReferenceTorque;
		public readonly SAEPID EnginePercentTorqueAtIdle;
		public readonly SAEPID EnginePercentTorqueAtPoint2;
		public readonly SAEPID EnginePercentTorqueAtPoint3;
		public readonly SAEPID EnginePercentTorqueAtPoint4;
		public readonly SAEPID EnginePercentTorqueAtPoint5;
		public readonly SAEPID AuxiliaryInputsOutputsSupported;
		public readonly SAEPID AuxiliaryInputsOutputsStatus;
		public readonly SAEPID MassAirFlowSensorABSupported;
		public readonly SAEPID MassAirFlowSensorA;
		public readonly SAEPID MassAirFlowSensorB;
		public readonly SAEPID EngineCoolantTemperatureSensor1And2Supported;
		public readonly SAEPID EngineCoolantTemperature1;
		public readonly SAEPID EngineCoolantTemperature2;
		public readonly SAEPID IntakeAirTemperatureSensorsSupported;
		public readonly SAEPID IntakeAirTemperatureBank1Sensor1;
		public readonly SAEPID IntakeAirTemperatureBank1Sensor2;
		public readonly SAEPID IntakeAirTemperatureBank1Sensor3;
		public readonly SAEPID IntakeAirTemperatureBank2Sensor1;
		public readonly SAEPID IntakeAirTemperatureBank2Sensor2;
		public readonly SAEPID IntakeAirTemperatureBank2Sensor3;
		public readonly SAEPID CommandedEGRAndEGRErrorSupported;
		public readonly SAEPID CommandedEGRADutyCyclePosition;
		public readonly SAEPID ActualEGRADutyCyclePosition;
		public readonly SAEPID EGRAError;
		public readonly SAEPID CommandedEGRBDutyCyclePosition;
		public readonly SAEPID ActualEGRBDutyCyclePosition;
		public readonly SAEPID EGRBError;
		public readonly SAEPID IntakeAirFlowSupported;
		public readonly SAEPID CommandedIntakeAirFlowAControl;
		public readonly SAEPID RelativeIntakeAirFlowAPosition;
		public readonly SAEPID CommandedIntakeAirFlowBControl;
		public readonly SAEPID RelativeIntakeAirFlowBPosition;
		public readonly SAEPID ExhaustGasRecirculationTemperatureSupported;
		/// <summary>
		/// The four temperature fields pair letters A, C, B, D with bank 1 sensor 1, bank 1 sensor
		/// 2, bank 2 sensor 1 and bank 2 sensor 2. Declaration order therefore follows bank and
		/// sensor, not the letter.
		/// </summary>
		public readonly SAEPID ExhaustGasRecirculationTempSensorABank1Sensor1;
		public readonly SAEPID ExhaustGasRecirculationTempSensorCBank1Sensor2;
		public readonly SAEPID ExhaustGasRecirculationTempSensorBBank2Sensor1;
		public readonly SAEPID ExhaustGasRecirculationTempSensorDBank2Sensor2;
		public readonly SAEPID ThrottleActuatorControlSystemDataSupported;
		public readonly SAEPID CommandedThrottleActuatorAControl;
		public readonly SAEPID RelativeThrottleAPosition;
		public readonly SAEPID CommandedThrottleActuatorBControl;
		public readonly SAEPID RelativeThrottleBPosition;
		public readonly SAEPID FuelPressureControlSystemSupported;
		/// <summary>
		/// The fuel rail group holds three fields per rail, commanded pressure, measured pressure
		/// and temperature, first for A and then for B.
		/// </summary>
		public readonly SAEPID CommandedFuelRailPressureA;
		public readonly SAEPID FuelRailPressureA;
		public readonly SAEPID FuelRailTemperatureA;
		public readonly SAEPID CommandedFuelRailPressureB;
		public readonly SAEPID FuelRailPressureB;
		public readonly SAEPID FuelRailTemperatureB;
		public readonly SAEPID InjectionPressureControlSystemDataSupported;
		public readonly SAEPID CommandedInjectionControlPressureA;
		public readonly SAEPID InjectionControlPressureA;
		public readonly SAEPID CommandedInjectionControlPressureB;
		public readonly SAEPID InjectionControlPressureB;
		public readonly SAEPID TurbochargerCompressorInletPressureSensorDataSupported;
		public readonly SAEPID TurbochargerCompressorInletPressureSensorA;
		public readonly SAEPID TurbochargerCompressorInletPressureSensorB;
		public readonly SAEPID BoostPressureControlDataSupported;
		/// <summary>
		/// Commanded and sensor fields alternate for A then B, and the two control status fields
		/// for A and B come last rather than beside their rails.
		/// </summary>
		public readonly SAEPID CommandedBoostPressureA;
		public readonly SAEPID BoostPressureSensorA;
		public readonly SAEPID CommandedBoostPressureB;
		public readonly SAEPID BoostPressureSensorB;
		public readonly SAEPID BoostPressureAControlStatus;
		public readonly SAEPID BoostPressureBControlStatus;
		public readonly SAEPID VariableGeometryTurboControlDataSupported;
		/// <summary>
		/// The same layout as the boost group: commanded and actual position for A, then for B,
		/// then the two status fields.
		/// </summary>
		public readonly SAEPID CommandedVariableGeometryTurboAPosition;
		public readonly SAEPID VariableGeometryTurboAPosition;
		public readonly SAEPID CommandedVariableGeometryTurboBPosition;
		public readonly SAEPID VariableGeometryTurboBPosition;
		public readonly SAEPID VGTAControlStatus;
		public readonly SAEPID VGTBControlStatus;
		public readonly SAEPID WastegateControlDataSupported;
		public readonly SAEPID CommandedWastegateAPosition;
		public readonly SAEPID WastegateAPosition;
		public readonly SAEPID CommandedWastegateBPosition;
		public readonly SAEPID WastegateBPosition;
		public readonly SAEPID ExhaustPressureSensorDataSupported;
		public readonly SAEPID ExhaustPressureSensorBank1;
		public readonly SAEPID ExhaustPressureSensorBank2;
		public readonly SAEPID TurbochargerRPMDataSupported;
		public readonly SAEPID TurbochargerARPM;
		public readonly SAEPID TurbochargerBRPM;
		public readonly SAEPID TurbochargerATemperatureDataSupported;
		public readonly SAEPID TurbochargerACompressorInletTemperature;
		public readonly SAEPID TurbochargerACompressorOutletTemperature;
		public readonly SAEPID TurbochargerATurbineInletTemperature;
		public readonly SAEPID TurbochargerATurbineOutletTemperature;
		public readonly SAEPID TurbochargerBTemperatureDataSupported;
		public readonly SAEPID TurbochargerBCompressorInletTemperature;
		public readonly SAEPID TurbochargerBCompressorOutletTemperature;
		public readonly SAEPID TurbochargerBTurbineInletTemperature;
		public readonly SAEPID TurbochargerBTurbineOutletTemperature;
		public readonly SAEPID ChargeAirCoolerTemperatureDataSupported;
		public readonly SAEPID ChargeAirCoolerTemperatureBank1Sensor1;
		public readonly SAEPID ChargeAirCoolerTemperatureBank1Sensor2;
		public readonly SAEPID ChargeAirCoolerTemperatureBank2Sensor1;
		public readonly SAEPID ChargeAirCoolerTemperatureBank2Sensor2;
		/// <summary>
		/// Bank 1 exhaust temperature sensors 1 to 4 come first, then bank 2 sensors 1 to 4.
		/// Sensors 5 to 8 for each bank appear much later, under separate S5ToS8 support fields.
		/// </summary>
		public readonly SAEPID ExhaustGasTemperatureBank1SensorDataSupported;
		public readonly SAEPID ExhaustGasTemperatureBank1Sensor1;
		public readonly SAEPID ExhaustGasTemperatureBank1Sensor2;
		public readonly SAEPID ExhaustGasTemperatureBank1Sensor3;
		public readonly SAEPID ExhaustGasTemperatureBank1Sensor4;
		public readonly SAEPID ExhaustGasTemperatureBank2SensorDataSupported;
		public readonly SAEPID ExhaustGasTemperatureBank2Sensor1;
		public readonly SAEPID ExhaustGasTemperatureBank2Sensor2;
		public readonly SAEPID ExhaustGasTemperatureBank2Sensor3;
		public readonly SAEPID ExhaustGasTemperatureBank2Sensor4;
		public readonly SAEPID DieselParticulateFilterSystemBank1DataSupported;
		public readonly SAEPID DieselParticulateFilterBank1DeltaPressure;
		public readonly SAEPID DieselParticulateFilterBank1InletPressure;
		public readonly SAEPID DieselParticulateFilterBank1OutletPressure;
		public readonly SAEPID DieselParticulateFilterSystemBank2DataSupported;
		public readonly SAEPID DieselParticulateFilterBank2DeltaPressure;
		public readonly SAEPID DieselParticulateFilterBank2InletPressure;
		public readonly SAEPID DieselParticulateFilterBank2OutletPressure;
		public readonly SAEPID DPFTemperatureDataSupported;
		/// <summary>
		/// The DPF temperature fields run inlet then outlet for bank 1, then inlet then outlet for
		/// bank 2.
		/// </summary>
		public readonly SAEPID DPFBank1InletTemperatureSensor;
		public readonly SAEPID DPFBank1OutletTemperatureSensor;
		public readonly SAEPID DPFBank2InletTemperatureSensor;
		public readonly SAEPID DPFBank2OutletTemperatureSensor;
		public readonly SAEPID NOxNTEControlAreaStatus;
		public readonly SAEPID PMNTEControlAreaStatus;
		public readonly SAEPID EngineRunTimeSupported;
		public readonly SAEPID TotalEngineRunTime;
		public readonly SAEPID TotalIdleRunTime;
		public readonly SAEPID TotalRunTimeWithPTOActive;
		/// <summary>
		/// SupportedPIDs4 is the fifth support field and is followed directly by the first
		/// RunTimeforAECD group.
		/// </summary>
		public readonly SAEPID SupportedPIDs4;
		/// <summary>
		/// Each RunTimeforAECD...Supported field heads ten timer fields, two per numbered item and
		/// five items per run. Runs cover 1 to 5 and 6 to 10 here, and 11 to 15 and 16 to 20
		/// further down, so the four runs give forty timer fields.
		/// </summary>
		public readonly SAEPID RunTimeforAECD1to5Supported;
		public readonly SAEPID TotalRunTimeWithEIAECD1Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD1Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD2Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD2Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD3Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD3Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD4Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD4Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD5Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD5Timer2Active;
		public readonly SAEPID RunTimeforAECD6to10Supported;
		public readonly SAEPID TotalRunTimeWithEIAECD6Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD6Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD7Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD7Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD8Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD8Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD9Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD9Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD10Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD10Timer2Active;
		public readonly SAEPID NOxSensorDataSupported;
		/// <summary>
		/// NOx concentration fields cover bank 1 sensors 1 and 2, then bank 2 sensors 1 and 2.
		/// Sensors 3 and 4 come later under NOxSensorS3S4DataSupported.
		/// </summary>
		public readonly SAEPID NOxSensorConcentrationBank1Sensor1;
		public readonly SAEPID NOxSensorConcentrationBank1Sensor2;
		public readonly SAEPID NOxSensorConcentrationBank2Sensor1;
		public readonly SAEPID NOxSensorConcentrationBank2Sensor2;
		public readonly SAEPID ManifoldSurfaceTemperature;
		public readonly SAEPID NOxReagentSystemDataSupported;
		public readonly SAEPID AverageNOxReagentConsumption;
		public readonly SAEPID AverageDemandedNOxReagentConsumption;
		public readonly SAEPID NOxReagentTankLevel;
		public readonly SAEPID TotalEngineRunTimeWhileNOxWarningModeActivated;
		public readonly SAEPID PMSensorDataSupported;
		public readonly SAEPID PMSensorMassConcentrationBank1Sensor1;
		public readonly SAEPID PMSensorMassConcentrationBank2Sensor1;
		public readonly SAEPID IntakeManifoldAbsolutePressureDataSupported;
		public readonly SAEPID IntakeManifoldAbsolutePressureA;
		public readonly SAEPID IntakeManifoldAbsolutePressureB;
		public readonly SAEPID SCRInducementSystemActualState;
		/// <summary>
		/// The history fields step through the 10K, 20K, 30K and 40K identifiers in that order.
		/// </summary>
		public readonly SAEPID SCRInducementSystemState10KHistory;
		public readonly SAEPID SCRInducementSystemState20KHistory;
		public readonly SAEPID SCRInducementSystemState30KHistory;
		public readonly SAEPID SCRInducementSystemState40KHistory;
		/// <summary>
		/// The 10K block has two distance fields, one ending WhileSystemActiveInCurrent10KBlock and
		/// one InCurrent10KBlock. The 20K, 30K and 40K blocks have only the WhileSystemActive form.
		/// </summary>
		public readonly SAEPID SCRDistanceTravelledWhileSystemActiveInCurrent10KBlock;
		public readonly SAEPID SCRDistanceTravelledInCurrent10KBlock;
		public readonly SAEPID SCRDistanceTravelledWhileSystemActiveInCurrent20KBlock;
		public readonly SAEPID SCRDistanceTravelledWhileSystemActiveInCurrent30KBlock;
		public readonly SAEPID SCRDistanceTravelledWhileSystemActiveInCurrent40KBlock;
		/// <summary>
		/// The third run of AECD timer fields, items 11 to 15, two timers each, ten fields.
		/// </summary>
		public readonly SAEPID RunTimeforAECD11to15Supported;
		public readonly SAEPID TotalRunTimeWithEIAECD11Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD11Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD12Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD12Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD13Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD13Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD14Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD14Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD15Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD15Timer2Active;
		/// <summary>
		/// The fourth and last run of AECD timer fields, items 16 to 20, two timers each, ten
		/// fields.
		/// </summary>
		public readonly SAEPID RunTimeforAECD16to20Supported;
		public readonly SAEPID TotalRunTimeWithEIAECD16Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD16Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD17Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD17Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD18Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD18Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD19Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD19Timer2Active;
		public readonly SAEPID TotalRunTimeWithEIAECD20Timer1Active;
		public readonly SAEPID TotalRunTimeWithEIAECD20Timer2Active;
		public readonly SAEPID DieselAftertreatmentStatusSupported;
		public readonly SAEPID DieselAftertreatmentStatus;
		public readonly SAEPID DPFRegenStatus;
		public readonly SAEPID DPFRegenType;
		public readonly SAEPID NOxAdsorberRegenStatus;
		public readonly SAEPID NOxAdsorberDesulfurizationStatus;
		public readonly SAEPID NormalizedTriggerForDPFRegen;
		public readonly SAEPID AverageTimeBetweenDPFRegens;
		public readonly SAEPID AverageDistanceBetweenDPFRegens;
		public readonly SAEPID O2SensorWideRangeSupported;
		/// <summary>
		/// Four concentration fields, bank 1 sensors 1 and 2 then bank 2 sensors 1 and 2, followed
		/// by four lambda fields in the same bank and sensor order.
		/// </summary>
		public readonly SAEPID O2SensorConcentrationBank1Sensor1;
		public readonly SAEPID O2SensorConcentrationBank1Sensor2;
		public readonly SAEPID O2SensorConcentrationBank2Sensor1;
		public readonly SAEPID O2SensorConcentrationBank2Sensor2;
		public readonly SAEPID O2SensorLambdaBank1Sensor1;
		public readonly SAEPID O2SensorLambdaBank1Sensor2;
		public readonly SAEPID O2SensorLambdaBank2Sensor1;
		public readonly SAEPID O2SensorLambdaBank2Sensor2;
		public readonly SAEPID AbsoluteThrottlePositionG;
		public readonly SAEPID EngineFrictionPercentTorque;
		public readonly SAEPID PMSensorOutputDataSupported;
		/// <summary>
		/// Each PM sensor bank gets four fields in the order operating status, active status, regen
		/// status and normalized output value, bank 1 first, then bank 2.
		/// </summary>
		public readonly SAEPID PMSensorOperatingStatusBank1Sensor1;
		public readonly SAEPID PMSensorActiveStatusBank1Sensor1;
		public readonly SAEPID PMSensorRegenStatusBank1Sensor1;
		public readonly SAEPID PMSensorNormalizedOutputValueBank1Sensor1;
		public readonly SAEPID PMSensorOperatingStatusBank2Sensor1;
		public readonly SAEPID PMSensorActiveStatusBank2Sensor1;
		public readonly SAEPID PMSensorRegenStatusBank2Sensor1;
		public readonly SAEPID PMSensorNormalizedOutputValueBank2Sensor1;
		public readonly SAEPID WWHDiscriminatoryNondiscriminatoryDisplayStrategy;
		public readonly SAEPID WWHVehicleMalfunctionIndicatorStatus;
		public readonly SAEPID WWHEmissionSystemReadiness;
		public readonly SAEPID WWHContinuousMICounter;
		public readonly SAEPID WWHECUMalfunctionIndicationStatus;
		public readonly SAEPID WWHECUContinuousMICounter;
		public readonly SAEPID WWHECUHighestECUB1Counter;
		public readonly SAEPID FuelSystemControlStatusSupported;
		public readonly SAEPID FuelSystemControlStatus;
		public readonly SAEPID WWHOBDVehicleCountersSupported;
		public readonly SAEPID WWHOBDVehicleCumulativeContinuousMICounter;
		public readonly SAEPID NOxWarningAndInducementSystemsSupported;
		public readonly SAEPID NOxWarningAndInducementSystemStatus;
		public readonly SAEPID NOxSystemReagentQualityCounter;
		public readonly SAEPID NOxSystemReagentConsumptionCounter;
		public readonly SAEPID NOxSystemDosingActivityCounter;
		public readonly SAEPID NOxSystemEGRValveCounter;
		public readonly SAEPID NOxSystemMonitoringSystemCounter;
		/// <summary>
		/// Continues the exhaust temperature numbering from 5 to 8 for bank 1, then for bank 2,
		/// mirroring the earlier 1 to 4 groups.
		/// </summary>
		public readonly SAEPID ExhaustGasTemperatureBank1S5ToS8SensorDataSupported;
		public readonly SAEPID ExhaustGasTemperatureBank1Sensor5;
		public readonly SAEPID ExhaustGasTemperatureBank1Sensor6;
		public readonly SAEPID ExhaustGasTemperatureBank1Sensor7;
		public readonly SAEPID ExhaustGasTemperatureBank1Sensor8;
		public readonly SAEPID ExhaustGasTemperatureBank2S5ToS8SensorDataSupported;
		public readonly SAEPID ExhaustGasTemperatureBank2Sensor5;
		public readonly SAEPID ExhaustGasTemperatureBank2Sensor6;
		public readonly SAEPID ExhaustGasTemperatureBank2Sensor7;
		public readonly SAEPID ExhaustGasTemperatureBank2Sensor8;
		public readonly SAEPID HybridEVVehicleSystemDataSupported;
		public readonly SAEPID HybridEVChargingState;
		public readonly SAEPID EnhancedHybridEVChargingState;
		public readonly SAEPID HybridEVBatterySystemVoltage;
		public readonly SAEPID HybridEVBatterySystemCurrent;
		public readonly SAEPID DieselExhaustFluidSensorOutputDataSupported;
		public readonly SAEPID DEFConcentration;
		public readonly SAEPID DEFTankTemperature;
		public readonly SAEPID DEFTankLevel;
		public readonly SAEPID O2SensorWideRangeS3S4Supported;
		/// <summary>
		/// Repeats the wide-range oxygen layout above for sensors 3 and 4: four concentration
		/// fields, then four lambda fields, bank 1 before bank 2.
		/// </summary>
		public readonly SAEPID O2SensorConcentrationBank1Sensor3;
		public readonly SAEPID O2SensorConcentrationBank1Sensor4;
		public readonly SAEPID O2SensorConcentrationBank2Sensor3;
		public readonly SAEPID O2SensorConcentrationBank2Sensor4;
		public readonly SAEPID O2SensorLambdaBank1Sensor3;
		public readonly SAEPID O2SensorLambdaBank1Sensor4;
		public readonly SAEPID O2SensorLambdaBank2Sensor3;
		public readonly SAEPID O2SensorLambdaBank2Sensor4;
		public readonly SAEPID EngineFuelRate;
		public readonly SAEPID VehicleFuelRate;
		public readonly SAEPID EngineExhaustFlowRate;
		public readonly SAEPID FuelSystemPercentageUseSupported;
		/// <summary>
		/// Eight fields in all: for each of banks 1 to 4, a fuel system A field then a fuel system
		/// B field.
		/// </summary>
		public readonly SAEPID FuelSystemAUsePercentageBank1;
		public readonly SAEPID FuelSystemBUsePercentageBank1;
		public readonly SAEPID FuelSystemAUsePercentageBank2;
		public readonly SAEPID FuelSystemBUsePercentageBank2;
		public readonly SAEPID FuelSystemAUsePercentageBank3;
		public readonly SAEPID FuelSystemBUsePercentageBank3;
		public readonly SAEPID FuelSystemAUsePercentageBank4;
		public readonly SAEPID FuelSystemBUsePercentageBank4;
		/// <summary>
		/// SupportedPIDs5 is the last of the six support fields, and only data fields follow it.
		/// </summary>
		public readonly SAEPID SupportedPIDs5;
		public readonly SAEPID NOxSensorCorrectedDataSupported;
		/// <summary>
		/// Corrected NOx concentrations for bank 1 sensors 1 and 2, then bank 2 sensors 1 and 2,
		/// matching the uncorrected group's order.
		/// </summary>
		public readonly SAEPID NOxSensorCorrectedConcentrationBank1Sensor1;
		public readonly SAEPID NOxSensorCorrectedConcentrationBank1Sensor2;
		public readonly SAEPID NOxSensorCorrectedConcentrationBank2Sensor1;
		public readonly SAEPID NOxSensorCorrectedConcentrationBank2Sensor2;
		public readonly SAEPID CylinderFuelRate;
		public readonly SAEPID EvapSystemVaporPressureSupported;
		/// <summary>
		/// Vapor pressure A and its wide-range form, then B and its wide-range form, each pair
		/// adjacent.
		/// </summary>
		public readonly SAEPID EvapSystemVaporPressureA;
		public readonly SAEPID EvapSystemVaporPressureAWideRange;
		public readonly SAEPID EvapSystemVaporPressureB;
		public readonly SAEPID EvapSystemVaporPressureBWideRange;
		public readonly SAEPID TransmissionActualGearStatusSupported;
		public readonly SAEPID TransmissionActualGearStatus;
		public readonly SAEPID TransmissionActualGearRatio;
		public readonly SAEPID DieselExhaustFluidDosingSupported;
		public readonly SAEPID CommandedDEFDosing;
		public readonly SAEPID DEFUsageCurrentDrivingCycle;
		public readonly SAEPID VehicleOdometerReading;
		public readonly SAEPID NOxSensorS3S4DataSupported;
		public readonly SAEPID NOxSensorConcentrationBank1Sensor3;
		public readonly SAEPID NOxSensorConcentrationBank1Sensor4;
		public readonly SAEPID NOxSensorConcentrationBank2Sensor3;
		public readonly SAEPID NOxSensorConcentrationBank2Sensor4;
		public readonly SAEPID NOxSensorS3S4CorrectedDataSupported;
		/// <summary>
		/// These identifiers contain Corrected twice, once in the middle and once at the end. Their
		/// Names strings carry the same spelling, so a lookup by text must use the full form.
		/// </summary>
		public readonly SAEPID NOxSensorCorrectedConcentrationBank1Sensor3Corrected;
		public readonly SAEPID NOxSensorCorrectedConcentrationBank1Sensor4Corrected;
		public readonly SAEPID NOxSensorCorrectedConcentrationBank2Sensor3Corrected;
		public readonly SAEPID NOxSensorCorrectedConcentrationBank2Sensor4Corrected;
		public readonly SAEPID MotorcycleInputOutputStatusSupported;
		/// <summary>
		/// The last field. Its Names constant is also the last entry in the nested table, so the
		/// two lists end together.
		/// </summary>
		public readonly SAEPID MotorcycleABSDisableSwitchState;
		#endregion
		
		#region Nested Helper Class
		
		/// <summary>
		/// Nested with no access modifier, so it is private to SAEPIDs, and internal on its
		/// constants doesn't widen access beyond this class. Being static, it can't be instantiated
		/// and only groups the constants.
		/// </summary>
		static class Names
		{
			/// <summary>
			/// Each constant's value is identical to its own identifier and to the identifier of
			/// the same-named field, so a text name can be matched to a field by plain equality.
			/// Renaming a field doesn't change the string, so the field and its constant must be
			/// edited together.
			/// </summary>
			internal const string SupportedPIDs0 = "SupportedPIDs0";
			internal const string MonitorStatus = "MonitorStatus";
			internal const string FreezeFrameDTC = "FreezeFrameDTC";
			internal const string FuelSystem1Status = "FuelSystem1Status";
			internal const string FuelSystem2Status = "FuelSystem2Status";
			internal const string EngineLoad = "EngineLoad";
			internal const string EngineCoolantTemp = "EngineCoolantTemp";
			internal const string ShortTermFuelTrimBank1 = "ShortTermFuelTrimBank1";
			internal const string ShortTermFuelTrimBank3 = "ShortTermFuelTrimBank3";
			internal const string LongTermFuelTrimBank1 = "LongTermFuelTrimBank1";
			internal const string LongTermFuelTrimBank3 = "LongTermFuelTrimBank3";
			internal const string ShortTermFuelTrimBank2 = "ShortTermFuelTrimBank2";
			internal const string ShortTermFuelTrimBank4 = "ShortTermFuelTrimBank4";
			internal const string LongTermFuelTrimBank2 = "LongTermFuelTrimBank2";
			internal const string LongTermFuelTrimBank4 = "LongTermFuelTrimBank4";
			internal const string FuelPressure = "FuelPressure";
			internal const string IntakeManifoldPressure = "IntakeManifoldPressure";
			internal const string EngineRPM = "EngineRPM";
			internal const string VehicleSpeed = "VehicleSpeed";
			internal const string TimingAdvance = "TimingAdvance";
			internal const string IntakeAirTemperature = "IntakeAirTemperature";
			internal const string MassAirFlowRate = "MassAirFlowRate";
			internal const string ThrottlePosition = "ThrottlePosition";
			internal const string SecondaryAirStatus = "SecondaryAirStatus";
			internal const string OxygenSensorsPresent = "OxygenSensorsPresent";
			internal const string OxygenSensor1Voltage = "OxygenSensor1Voltage";
			internal const string OxygenSensor1ShortTermFuelTrim = "OxygenSensor1ShortTermFuelTrim";
			internal const string OxygenSensor2Voltage = "OxygenSensor2Voltage";
			internal const string OxygenSensor2ShortTermFuelTrim = "OxygenSensor2ShortTermFuelTrim";
			internal const string OxygenSensor3Voltage = "OxygenSensor3Voltage";
			internal const string OxygenSensor3ShortTermFuelTrim = "OxygenSensor3ShortTermFuelTrim";
			internal const string OxygenSensor4Voltage = "OxygenSensor4Voltage";
			internal const string OxygenSensor4ShortTermFuelTrim = "OxygenSensor4ShortTermFuelTrim";
			internal const string OxygenSensor5Voltage = "OxygenSensor5Voltage";
			internal const string OxygenSensor5ShortTermFuelTrim = "OxygenSensor5ShortTermFuelTrim";
			internal const string OxygenSensor6Voltage = "OxygenSensor6Voltage";
			internal const string OxygenSensor6ShortTermFuelTrim = "OxygenSensor6ShortTermFuelTrim";
			internal const string OxygenSensor7Voltage = "OxygenSensor7Voltage";
			internal const string OxygenSensor7ShortTermFuelTrim = "OxygenSensor7ShortTermFuelTrim";
			internal const string OxygenSensor8Voltage = "OxygenSensor8Voltage";
			internal const string OxygenSensor8ShortTermFuelTrim = "OxygenSensor8ShortTermFuelTrim";
			internal const string OBDStandard = "OBDStandard";
			internal const string OxygenSensorsPresent2 = "OxygenSensorsPresent2";
			internal const string AuxiliaryInputStatus = "AuxiliaryInputStatus";
			internal const string RunTimeSinceEngineStart = "RunTimeSinceEngineStart";
			internal const string SupportedPIDs1 = "SupportedPIDs1";
			internal const string DistanceTraveledWithMILOn = "DistanceTraveledWithMILOn";
			internal const string FuelRailPressureRelative = "FuelRailPressureRelative";
			internal const string FuelRailPressure = "FuelRailPressure";
			internal const string OxygenSensor1LambdaWideRange = "OxygenSensor1LambdaWideRange";
			internal const string OxygenSensor1VoltageWideRange = "OxygenSensor1VoltageWideRange";
			internal const string OxygenSensor2LambdaWideRange = "OxygenSensor2LambdaWideRange";
			internal const string OxygenSensor2VoltageWideRange = "OxygenSensor2VoltageWideRange";
			internal const string OxygenSensor3LambdaWideRange = "OxygenSensor3LambdaWideRange";
			internal const string OxygenSensor3VoltageWideRange = "OxygenSensor3VoltageWideRange";
			internal const string OxygenSensor4LambdaWideRange = "OxygenSensor4LambdaWideRange";
			internal const string OxygenSensor4VoltageWideRange = "OxygenSensor4VoltageWideRange";
			internal const string OxygenSensor5LambdaWideRange = "OxygenSensor5LambdaWideRange";
			internal const string OxygenSensor5VoltageWideRange = "OxygenSensor5VoltageWideRange";
			internal const string OxygenSensor6LambdaWideRange = "OxygenSensor6LambdaWideRange";
			internal const string OxygenSensor6VoltageWideRange = "OxygenSensor6VoltageWideRange";
			internal const string OxygenSensor7LambdaWideRange = "OxygenSensor7LambdaWideRange";
			internal const string OxygenSensor7VoltageWideRange = "OxygenSensor7VoltageWideRange";
			internal const string OxygenSensor8LambdaWideRange = "OxygenSensor8LambdaWideRange";
			internal const string OxygenSensor8VoltageWideRange = "OxygenSensor8VoltageWideRange";
			internal const string CommandedEGR = "CommandedEGR";
			internal const string EGRError = "EGRError";
			internal const string CommandedEvaporativePurge = "CommandedEvaporativePurge";
			internal const string FuelLevelInput = "FuelLevelInput";
			internal const string NumWarmUpsSinceCodesCleared = "NumWarmUpsSinceCodesCleared";
			internal const string DistanceSinceCodesCleared = "DistanceSinceCodesCleared";
			internal const string EvapSystemVaporPressure = "EvapSystemVaporPressure";
			internal const string BarometricPressure = "BarometricPressure";
			internal const string OxygenSensor1LambdaWideRangeCurrent = "OxygenSensor1LambdaWideRangeCurrent";
			internal const string OxygenSensor1CurrentWideRange = "OxygenSensor1CurrentWideRange";
			internal const string OxygenSensor2LambdaWideRangeCurrent = "OxygenSensor2LambdaWideRangeCurrent";
			internal const string OxygenSensor2CurrentWideRange = "OxygenSensor2CurrentWideRange";
			internal const string OxygenSensor3LambdaWideRangeCurrent = "OxygenSensor3LambdaWideRangeCurrent";
			internal const string OxygenSensor3CurrentWideRange = "OxygenSensor3CurrentWideRange";
			internal const string OxygenSensor4LambdaWideRangeCurrent = "OxygenSensor4LambdaWideRangeCurrent";
			internal const string OxygenSensor4CurrentWideRange = "OxygenSensor4CurrentWideRange";
			internal const string OxygenSensor5LambdaWideRangeCurrent = "OxygenSensor5LambdaWideRangeCurrent";
			internal const string OxygenSensor5CurrentWideRange = "OxygenSensor5CurrentWideRange";
			internal const string OxygenSensor6LambdaWideRangeCurrent = "OxygenSensor6LambdaWideRangeCurrent";
			internal const string OxygenSensor6CurrentWideRange = "OxygenSensor6CurrentWideRange";
			internal const string OxygenSensor7LambdaWideRangeCurrent = "OxygenSensor7LambdaWideRangeCurrent";
			internal const string OxygenSensor7CurrentWideRange = "OxygenSensor7CurrentWideRange";
			internal const string OxygenSensor8LambdaWideRangeCurrent = "OxygenSensor8LambdaWideRangeCurrent";
			internal const string OxygenSensor8CurrentWideRange = "OxygenSensor8CurrentWideRange";
			internal const string CatalystTemperatureBank1Sensor1 = "CatalystTemperatureBank1Sensor1";
			internal const string CatalystTemperatureBank2Sensor1 = "CatalystTemperatureBank2Sensor1";
			internal const string CatalystTemperatureBank1Sensor2 = "CatalystTemperatureBank1Sensor2";
			internal const string CatalystTemperatureBank2Sensor2 = "CatalystTemperatureBank2Sensor2";
			internal const string SupportedPIDs2 = "SupportedPIDs2";
			internal const string MonitorStatusThisDriveCycle = "MonitorStatusThisDriveCycle";
			internal const string ControlModuleVoltage = "ControlModuleVoltage";
			internal const string AbsoluteLoadValue = "AbsoluteLoadValue";
			internal const string CommandEquivalenceRatio = "CommandEquivalenceRatio";
			internal const string RelativeThrottlePosition = "RelativeThrottlePosition";
			internal const string AmbientAirTemp = "AmbientAirTemp";
			internal const string AbsoluteThrottlePositionB = "AbsoluteThrottlePositionB";
			internal const string AbsoluteThrottlePositionC = "AbsoluteThrottlePositionC";
			internal const string AcceleratorPedalPositionD = "AcceleratorPedalPositionD";
			internal const string AcceleratorPedalPositionE = "AcceleratorPedalPositionE";
			internal const string AcceleratorPedalPositionF = "AcceleratorPedalPositionF";
			internal const string CommandedThrottleActuator = "CommandedThrottleActuator";
			internal const string TimeRunWithMILOn = "TimeRunWithMILOn";
			internal const string TimeSinceTroubleCodesCleared = "TimeSinceTroubleCodesCleared";
			internal const string TestConfiguration1 = "TestConfiguration1";
			internal const string TestConfiguration2 = "TestConfiguration2";
			internal const string FuelType = "FuelType";
			internal const string AlcoholFuelPercentage = "AlcoholFuelPercentage";
			internal const string AbsoluteEvapSystemVaporPressure = "AbsoluteEvapSystemVaporPressure";
			internal const string EvapSystemVaporPressure2 = "EvapSystemVaporPressure2";
			internal const string ShortTermSecondaryOxygenSensorTrimBank1 = "ShortTermSecondaryOxygenSensorTrimBank1";
			internal const string ShortTermSecondaryOxygenSensorTrimBank3 = "ShortTermSecondaryOxygenSensorTrimBank3";
			internal const string LongTermSecondaryOxygenSensorTrimBank1 = "LongTermSecondaryOxygenSensorTrimBank1";
			internal const string LongTermSecondaryOxygenSensorTrimBank3 = "LongTermSecondaryOxygenSensorTrimBank3";
			internal const string ShortTermSecondaryOxygenSensorTrimBank2 = "ShortTermSecondaryOxygenSensorTrimBank2";
			internal const string ShortTermSecondaryOxygenSensorTrimBank4 = "ShortTermSecondaryOxygenSensorTrimBank4";
			internal const string LongTermSecondaryOxygenSensorTrimBank2 = "LongTermSecondaryOxygenSensorTrimBank2";
			internal const string LongTermSecondaryOxygenSensorTrimBank4 = "LongTermSecondaryOxygenSensorTrimBank4";
			internal const string AbsoluteFuelRailPressure = "AbsoluteFuelRailPressure";
			internal const string RelativeAcceleratorPedalPosition = "RelativeAcceleratorPedalPosition";
			internal const string HybridBatteryRemaining = "HybridBatteryRemaining";
			internal const string EngineOilTemperature = "EngineOilTemperature";
			internal const string FuelInjectionTiming = "FuelInjectionTiming";
			internal const string FuelRate = "FuelRate";
			internal const string EmissionRequirements = "EmissionRequirements";
			internal const string SupportedPIDs3 = "SupportedPIDs3";
			internal const string DriverDemandEnginePercentTorque = "DriverDemandEnginePercentTorque";
			internal const string ActualEnginePercentTorque = "ActualEnginePercentTorque";
			internal const string EngineReferenceTorque = "EngineReferenceTorque";
			internal const string EnginePercentTorqueAtIdle = "EnginePercentTorqueAtIdle";
			internal const string EnginePercentTorqueAtPoint2 = "EnginePercentTorqueAtPoint2";
			internal const string EnginePercentTorqueAtPoint3 = "EnginePercentTorqueAtPoint3";
			internal const string EnginePercentTorqueAtPoint4 = "EnginePercentTorqueAtPoint4";
			internal const string EnginePercentTorqueAtPoint5 = "EnginePercentTorqueAtPoint5";
			internal const string AuxiliaryInputsOutputsSupported = "AuxiliaryInputsOutputsSupported";
			internal const string AuxiliaryInputsOutputsStatus = "AuxiliaryInputsOutputsStatus";
			internal const string MassAirFlowSensorABSupported = "MassAirFlowSensorABSupported";
			internal const string MassAirFlowSensorA = "MassAirFlowSensorA";
			internal const string MassAirFlowSensorB = "MassAirFlowSensorB";
			internal const string EngineCoolantTemperatureSensor1And2Supported = "EngineCoolantTemperatureSensor1And2Supported";
			internal const string EngineCoolantTemperature1 = "EngineCoolantTemperature1";
			internal const string EngineCoolantTemperature2 = "EngineCoolantTemperature2";
			internal const string IntakeAirTemperatureSensorsSupported = "IntakeAirTemperatureSensorsSupported";
			internal const string IntakeAirTemperatureBank1Sensor1 = "IntakeAirTemperatureBank1Sensor1";
			internal const string IntakeAirTemperatureBank1Sensor2 = "IntakeAirTemperatureBank1Sensor2";
			internal const string IntakeAirTemperatureBank1Sensor3 = "IntakeAirTemperatureBank1Sensor3";
			internal const string IntakeAirTemperatureBank2Sensor1 = "IntakeAirTemperatureBank2Sensor1";
			internal const string IntakeAirTemperatureBank2Sensor2 = "IntakeAirTemperatureBank2Sensor2";
			internal const string IntakeAirTemperatureBank2Sensor3 = "IntakeAirTemperatureBank2Sensor3";
			internal const string CommandedEGRAndEGRErrorSupported = "CommandedEGRAndEGRErrorSupported";
			internal const string CommandedEGRADutyCyclePosition = "CommandedEGRADutyCyclePosition";
			internal const string ActualEGRADutyCyclePosition = "ActualEGRADutyCyclePosition";
			internal const string EGRAError = "EGRAError";
			internal const string CommandedEGRBDutyCyclePosition = "CommandedEGRBDutyCyclePosition";
			internal const string ActualEGRBDutyCyclePosition = "ActualEGRBDutyCyclePosition";
			internal const string EGRBError = "EGRBError";
			internal const string IntakeAirFlowSupported = "IntakeAirFlowSupported";
			internal const string CommandedIntakeAirFlowAControl = "CommandedIntakeAirFlowAControl";
			internal const string RelativeIntakeAirFlowAPosition = "RelativeIntakeAirFlowAPosition";
			internal const string CommandedIntakeAirFlowBControl = "CommandedIntakeAirFlowBControl";
			internal const string RelativeIntakeAirFlowBPosition = "RelativeIntakeAirFlowBPosition";
			internal const string ExhaustGasRecirculationTemperatureSupported = "ExhaustGasRecirculationTemperatureSupported";
			internal const string ExhaustGasRecirculationTempSensorABank1Sensor1 = "ExhaustGasRecirculationTempSensorABank1Sensor1";
			internal const string ExhaustGasRecirculationTempSensorCBank1Sensor2 = "ExhaustGasRecirculationTempSensorCBank1Sensor2";
			internal const string ExhaustGasRecirculationTempSensorBBank2Sensor1 = "ExhaustGasRecirculationTempSensorBBank2Sensor1";
			internal const string ExhaustGasRecirculationTempSensorDBank2Sensor2 = "ExhaustGasRecirculationTempSensorDBank2Sensor2";
			internal const string ThrottleActuatorControlSystemDataSupported = "ThrottleActuatorControlSystemDataSupported";
			internal const string CommandedThrottleActuatorAControl = "CommandedThrottleActuatorAControl";
			internal const string RelativeThrottleAPosition = "RelativeThrottleAPosition";
			internal const string CommandedThrottleActuatorBControl = "CommandedThrottleActuatorBControl";
			internal const string RelativeThrottleBPosition = "RelativeThrottleBPosition";
			internal const string FuelPressureControlSystemSupported = "FuelPressureControlSystemSupported";
			internal const string CommandedFuelRailPressureA = "CommandedFuelRailPressureA";
			internal const string FuelRailPressureA = "FuelRailPressureA";
			internal const string FuelRailTemperatureA = "FuelRailTemperatureA";
			internal const string CommandedFuelRailPressureB = "CommandedFuelRailPressureB";
			internal const string FuelRailPressureB = "FuelRailPressureB";
			internal const string FuelRailTemperatureB = "FuelRailTemperatureB";
			internal const string InjectionPressureControlSystemDataSupported = "InjectionPressureControlSystemDataSupported";
			internal const string CommandedInjectionControlPressureA = "CommandedInjectionControlPressureA";
			internal const string InjectionControlPressureA = "InjectionControlPressureA";
			internal const string CommandedInjectionControlPressureB = "CommandedInjectionControlPressureB";
			internal const string InjectionControlPressureB = "InjectionControlPressureB";
			internal const string TurbochargerCompressorInletPressureSensorDataSupported = "TurbochargerCompressorInletPressureSensorDataSupported";
			internal const string TurbochargerCompressorInletPressureSensorA = "TurbochargerCompressorInletPressureSensorA";
			internal const string TurbochargerCompressorInletPressureSensorB = "TurbochargerCompressorInletPressureSensorB";
			internal const string BoostPressureControlDataSupported = "BoostPressureControlDataSupported";
			internal const string CommandedBoostPressureA = "CommandedBoostPressureA";
			internal const string BoostPressureSensorA = "BoostPressureSensorA";
			internal const string CommandedBoostPressureB = "CommandedBoostPressureB";
			internal const string BoostPressureSensorB = "BoostPressureSensorB";
			internal const string BoostPressureAControlStatus = "BoostPressureAControlStatus";
			internal const string BoostPressureBControlStatus = "BoostPressureBControlStatus";
			internal const string VariableGeometryTurboControlDataSupported = "VariableGeometryTurboControlDataSupported";
			internal const string CommandedVariableGeometryTurboAPosition = "CommandedVariableGeometryTurboAPosition";
			internal const string VariableGeometryTurboAPosition = "VariableGeometryTurboAPosition";
			internal const string CommandedVariableGeometryTurboBPosition = "CommandedVariableGeometryTurboBPosition";
			internal const string VariableGeometryTurboBPosition = "VariableGeometryTurboBPosition";
			internal const string VGTAControlStatus = "VGTAControlStatus";
			internal const string VGTBControlStatus = "VGTBControlStatus";
			internal const string WastegateControlDataSupported = "WastegateControlDataSupported";
			internal const string CommandedWastegateAPosition = "CommandedWastegateAPosition";
			internal const string WastegateAPosition = "WastegateAPosition";
			internal const string CommandedWastegateBPosition = "CommandedWastegateBPosition";
			internal const string WastegateBPosition = "WastegateBPosition";
			internal const string ExhaustPressureSensorDataSupported = "ExhaustPressureSensorDataSupported";
			internal const string ExhaustPressureSensorBank1 = "ExhaustPressureSensorBank1";
			internal const string ExhaustPressureSensorBank2 = "ExhaustPressureSensorBank2";
			internal const string TurbochargerRPMDataSupported = "TurbochargerRPMDataSupported";
			internal const string TurbochargerARPM = "TurbochargerARPM";
			internal const string TurbochargerBRPM = "TurbochargerBRPM";
			internal const string TurbochargerATemperatureDataSupported = "TurbochargerATemperatureDataSupported";
			internal const string TurbochargerACompressorInletTemperature = "TurbochargerACompressorInletTemperature";
			internal const string TurbochargerACompressorOutletTemperature = "TurbochargerACompressorOutletTemperature";
			internal const string TurbochargerATurbineInletTemperature = "TurbochargerATurbineInletTemperature";
			internal const string TurbochargerATurbineOutletTemperature = "TurbochargerATurbineOutletTemperature";
			internal const string TurbochargerBTemperatureDataSupported = "TurbochargerBTemperatureDataSupported";
			internal const string TurbochargerBCompressorInletTemperature = "TurbochargerBCompressorInletTemperature";
			internal const string TurbochargerBCompressorOutletTemperature = "TurbochargerBCompressorOutletTemperature";
			internal const string TurbochargerBTurbineInletTemperature = "TurbochargerBTurbineInletTemperature";
			internal const string TurbochargerBTurbineOutletTemperature = "TurbochargerBTurbineOutletTemperature";
			internal const string ChargeAirCoolerTemperatureDataSupported = "ChargeAirCoolerTemperatureDataSupported";
			internal const string ChargeAirCoolerTemperatureBank1Sensor1 = "ChargeAirCoolerTemperatureBank1Sensor1";
			internal const string ChargeAirCoolerTemperatureBank1Sensor2 = "ChargeAirCoolerTemperatureBank1Sensor2";
			internal const string ChargeAirCoolerTemperatureBank2Sensor1 = "ChargeAirCoolerTemperatureBank2Sensor1";
			internal const string ChargeAirCoolerTemperatureBank2Sensor2 = "ChargeAirCoolerTemperatureBank2Sensor2";
			internal const string ExhaustGasTemperatureBank1SensorDataSupported = "ExhaustGasTemperatureBank1SensorDataSupported";
			internal const string ExhaustGasTemperatureBank1Sensor1 = "ExhaustGasTemperatureBank1Sensor1";
			internal const string ExhaustGasTemperatureBank1Sensor2 = "ExhaustGasTemperatureBank1Sensor2";
			internal const string ExhaustGasTemperatureBank1Sensor3 = "ExhaustGasTemperatureBank1Sensor3";
			internal const string ExhaustGasTemperatureBank1Sensor4 = "ExhaustGasTemperatureBank1Sensor4";
			internal const string ExhaustGasTemperatureBank2SensorDataSupported = "ExhaustGasTemperatureBank2SensorDataSupported";
			internal const string ExhaustGasTemperatureBank2Sensor1 = "ExhaustGasTemperatureBank2Sensor1";
			internal const string ExhaustGasTemperatureBank2Sensor2 = "ExhaustGasTemperatureBank2Sensor2";
			internal const string ExhaustGasTemperatureBank2Sensor3 = "ExhaustGasTemperatureBank2Sensor3";
			internal const string ExhaustGasTemperatureBank2Sensor4 = "ExhaustGasTemperatureBank2Sensor4";
			internal const string DieselParticulateFilterSystemBank1DataSupported = "DieselParticulateFilterSystemBank1DataSupported";
			internal const string DieselParticulateFilterBank1DeltaPressure = "DieselParticulateFilterBank1DeltaPressure";
			internal const string DieselParticulateFilterBank1InletPressure = "DieselParticulateFilterBank1InletPressure";
			internal const string DieselParticulateFilterBank1OutletPressure = "DieselParticulateFilterBank1OutletPressure";
			internal const string DieselParticulateFilterSystemBank2DataSupported = "DieselParticulateFilterSystemBank2DataSupported";
			internal const string DieselParticulateFilterBank2DeltaPressure = "DieselParticulateFilterBank2DeltaPressure";
			internal const string DieselParticulateFilterBank2InletPressure = "DieselParticulateFilterBank2InletPressure";
			internal const string DieselParticulateFilterBank2OutletPressure = "DieselParticulateFilterBank2OutletPressure";
			internal const string DPFTemperatureDataSupported = "DPFTemperatureDataSupported";
			internal const string DPFBank1InletTemperatureSensor = "DPFBank1InletTemperatureSensor";
			internal const string DPFBank1OutletTemperatureSensor = "DPFBank1OutletTemperatureSensor";
			internal const string DPFBank2InletTemperatureSensor = "DPFBank2InletTemperatureSensor";
			internal const string DPFBank2OutletTemperatureSensor = "DPFBank2OutletTemperatureSensor";
			internal const string NOxNTEControlAreaStatus = "NOxNTEControlAreaStatus";
			internal const string PMNTEControlAreaStatus = "PMNTEControlAreaStatus";
			internal const string EngineRunTimeSupported = "EngineRunTimeSupported";
			internal const string TotalEngineRunTime = "TotalEngineRunTime";
			internal const string TotalIdleRunTime = "TotalIdleRunTime";
			internal const string TotalRunTimeWithPTOActive = "TotalRunTimeWithPTOActive";
			internal const string SupportedPIDs4 = "SupportedPIDs4";
			/// <summary>
			/// These identifiers spell for in lower case, as in RunTimeforAECD1to5Supported. An
			/// ordinal string comparison is case-sensitive, so a capitalised For would not equal
			/// the constant.
			/// </summary>
			internal const string RunTimeforAECD1to5Supported = "RunTimeforAECD1to5Supported";
			internal const string TotalRunTimeWithEIAECD1Timer1Active = "TotalRunTimeWithEIAECD1Timer1Active";
			internal const string TotalRunTimeWithEIAECD1Timer2Active = "TotalRunTimeWithEIAECD1Timer2Active";
			internal const string TotalRunTimeWithEIAECD2Timer1Active = "TotalRunTimeWithEIAECD2Timer1Active";
			internal const string TotalRunTimeWithEIAECD2Timer2Active = "TotalRunTimeWithEIAECD2Timer2Active";
			internal const string TotalRunTimeWithEIAECD3Timer1Active = "TotalRunTimeWithEIAECD3Timer1Active";
			internal const string TotalRunTimeWithEIAECD3Timer2Active = "TotalRunTimeWithEIAECD3Timer2Active";
			internal const string TotalRunTimeWithEIAECD4Timer1Active = "TotalRunTimeWithEIAECD4Timer1Active";
			internal const string TotalRunTimeWithEIAECD4Timer2Active = "TotalRunTimeWithEIAECD4Timer2Active";
			internal const string TotalRunTimeWithEIAECD5Timer1Active = "TotalRunTimeWithEIAECD5Timer1Active";
			internal const string TotalRunTimeWithEIAECD5Timer2Active = "TotalRunTimeWithEIAECD5Timer2Active";
			internal const string RunTimeforAECD6to10Supported = "RunTimeforAECD6to10Supported";
			internal const string TotalRunTimeWithEIAECD6Timer1Active = "TotalRunTimeWithEIAECD6Timer1Active";
			internal const string TotalRunTimeWithEIAECD6Timer2Active = "TotalRunTimeWithEIAECD6Timer2Active";
			internal const string TotalRunTimeWithEIAECD7Timer1Active = "TotalRunTimeWithEIAECD7Timer1Active";
			internal const string TotalRunTimeWithEIAECD7Timer2Active = "TotalRunTimeWithEIAECD7Timer2Active";
			internal const string TotalRunTimeWithEIAECD8Timer1Active = "TotalRunTimeWithEIAECD8Timer1Active";
			internal const string TotalRunTimeWithEIAECD8Timer2Active = "TotalRunTimeWithEIAECD8Timer2Active";
			internal const string TotalRunTimeWithEIAECD9Timer1Active = "TotalRunTimeWithEIAECD9Timer1Active";
			internal const string TotalRunTimeWithEIAECD9Timer2Active = "TotalRunTimeWithEIAECD9Timer2Active";
			internal const string TotalRunTimeWithEIAECD10Timer1Active = "TotalRunTimeWithEIAECD10Timer1Active";
			internal const string TotalRunTimeWithEIAECD10Timer2Active = "TotalRunTimeWithEIAECD10Timer2Active";
			internal const string NOxSensorDataSupported = "NOxSensorDataSupported";
			internal const string NOxSensorConcentrationBank1Sensor1 = "NOxSensorConcentrationBank1Sensor1";
			internal const string NOxSensorConcentrationBank1Sensor2 = "NOxSensorConcentrationBank1Sensor2";
			internal const string NOxSensorConcentrationBank2Sensor1 = "NOxSensorConcentrationBank2Sensor1";
			internal const string NOxSensorConcentrationBank2Sensor2 = "NOxSensorConcentrationBank2Sensor2";
			internal const string ManifoldSurfaceTemperature = "ManifoldSurfaceTemperature";
			internal const string NOxReagentSystemDataSupported = "NOxReagentSystemDataSupported";
			internal const string AverageNOxReagentConsumption = "AverageNOxReagentConsumption";
			internal const string AverageDemandedNOxReagentConsumption = "AverageDemandedNOxReagentConsumption";
			internal const string NOxReagentTankLevel = "NOxReagentTankLevel";
			internal const string TotalEngineRunTimeWhileNOxWarningModeActivated = "TotalEngineRunTimeWhileNOxWarningModeActivated";
			internal const string PMSensorDataSupported = "PMSensorDataSupported";
			internal const string PMSensorMassConcentrationBank1Sensor1 = "PMSensorMassConcentrationBank1Sensor1";
			internal const string PMSensorMassConcentrationBank2Sensor1 = "PMSensorMassConcentrationBank2Sensor1";
			internal const string IntakeManifoldAbsolutePressureDataSupported = "IntakeManifoldAbsolutePressureDataSupported";
			internal const string IntakeManifoldAbsolutePressureA = "IntakeManifoldAbsolutePressureA";
			internal const string IntakeManifoldAbsolutePressureB = "IntakeManifoldAbsolutePressureB";
			internal const string SCRInducementSystemActualState = "SCRInducementSystemActualState";
			/// <summary>
			/// The history strings step through 10K, 20K, 30K and 40K in the same order as the
			/// fields, and each value matches its identifier exactly.
			/// </summary>
			internal const string SCRInducementSystemState10KHistory = "SCRInducementSystemState10KHistory";
			internal const string SCRInducementSystemState20KHistory = "SCRInducementSystemState20KHistory";
			internal const string SCRInducementSystemState30KHistory = "SCRInducementSystemState30KHistory";
			internal const string SCRInducementSystemState40KHistory = "SCRInducementSystemState40KHistory";
			internal const string SCRDistanceTravelledWhileSystemActiveInCurrent10KBlock = "SCRDistanceTravelledWhileSystemActiveInCurrent10KBlock";
			internal const string SCRDistanceTravelledInCurrent10KBlock = "SCRDistanceTravelledInCurrent10KBlock";
			internal const string SCRDistanceTravelledWhileSystemActiveInCurrent20KBlock = "SCRDistanceTravelledWhileSystemActiveInCurrent20KBlock";
			internal const string SCRDistanceTravelledWhileSystemActiveInCurrent30KBlock = "SCRDistanceTravelledWhileSystemActiveInCurrent30KBlock";
			internal const string SCRDistanceTravelledWhileSystemActiveInCurrent40KBlock = "SCRDistanceTravelledWhileSystemActiveInCurrent40KBlock";
			internal const string RunTimeforAECD11to15Supported = "RunTimeforAECD11to15Supported";
			internal const string TotalRunTimeWithEIAECD11Timer1Active = "TotalRunTimeWithEIAECD11Timer1Active";
			internal const string TotalRunTimeWithEIAECD11Timer2Active = "TotalRunTimeWithEIAECD11Timer2Active";
			internal const string TotalRunTimeWithEIAECD12Timer1Active = "TotalRunTimeWithEIAECD12Timer1Active";
			internal const string TotalRunTimeWithEIAECD12Timer2Active = "TotalRunTimeWithEIAECD12Timer2Active";
			internal const string TotalRunTimeWithEIAECD13Timer1Active = "TotalRunTimeWithEIAECD13Timer1Active";
			internal const string TotalRunTimeWithEIAECD13Timer2Active = "TotalRunTimeWithEIAECD13Timer2Active";
			internal const string TotalRunTimeWithEIAECD14Timer1Active = "TotalRunTimeWithEIAECD14Timer1Active";
			internal const string TotalRunTimeWithEIAECD14Timer2Active = "TotalRunTimeWithEIAECD14Timer2Active";
			internal const string TotalRunTimeWithEIAECD15Timer1Active = "TotalRunTimeWithEIAECD15Timer1Active";
			internal const string TotalRunTimeWithEIAECD15Timer2Active = "TotalRunTimeWithEIAECD15Timer2Active";
			internal const string RunTimeforAECD16to20Supported = "RunTimeforAECD16to20Supported";
			internal const string TotalRunTimeWithEIAECD16Timer1Active = "TotalRunTimeWithEIAECD16Timer1Active";
			internal const string TotalRunTimeWithEIAECD16Timer2Active = "TotalRunTimeWithEIAECD16Timer2Active";
			internal const string TotalRunTimeWithEIAECD17Timer1Active = "TotalRunTimeWithEIAECD17Timer1Active";
			internal const string TotalRunTimeWithEIAECD17Timer2Active = "TotalRunTimeWithEIAECD17Timer2Active";
			internal const string TotalRunTimeWithEIAECD18Timer1Active = "TotalRunTimeWithEIAECD18Timer1Active";
			internal const string TotalRunTimeWithEIAECD18Timer2Active = "TotalRunTimeWithEIAECD18Timer2Active";
			internal const string TotalRunTimeWithEIAECD19Timer1Active = "TotalRunTimeWithEIAECD19Timer1Active";
			internal const string TotalRunTimeWithEIAECD19Timer2Active = "TotalRunTimeWithEIAECD19Timer2Active";
			internal const string TotalRunTimeWithEIAECD20Timer1Active = "TotalRunTimeWithEIAECD20Timer1Active";
			internal const string TotalRunTimeWithEIAECD20Timer2Active = "TotalRunTimeWithEIAECD20Timer2Active";
			internal const string DieselAftertreatmentStatusSupported = "DieselAftertreatmentStatusSupported";
			internal const string DieselAftertreatmentStatus = "DieselAftertreatmentStatus";
			internal const string DPFRegenStatus = "DPFRegenStatus";
			internal const string DPFRegenType = "DPFRegenType";
			internal const string NOxAdsorberRegenStatus = "NOxAdsorberRegenStatus";
			internal const string NOxAdsorberDesulfurizationStatus = "NOxAdsorberDesulfurizationStatus";
			internal const string NormalizedTriggerForDPFRegen = "NormalizedTriggerForDPFRegen";
			internal const string AverageTimeBetweenDPFRegens = "AverageTimeBetweenDPFRegens";
			internal const string AverageDistanceBetweenDPFRegens = "AverageDistanceBetweenDPFRegens";
			internal const string O2SensorWideRangeSupported = "O2SensorWideRangeSupported";
			internal const string O2SensorConcentrationBank1Sensor1 = "O2SensorConcentrationBank1Sensor1";
			internal const string O2SensorConcentrationBank1Sensor2 = "O2SensorConcentrationBank1Sensor2";
			internal const string O2SensorConcentrationBank2Sensor1 = "O2SensorConcentrationBank2Sensor1";
			internal const string O2SensorConcentrationBank2Sensor2 = "O2SensorConcentrationBank2Sensor2";
			internal const string O2SensorLambdaBank1Sensor1 = "O2SensorLambdaBank1Sensor1";
			internal const string O2SensorLambdaBank1Sensor2 = "O2SensorLambdaBank1Sensor2";
			internal const string O2SensorLambdaBank2Sensor1 = "O2SensorLambdaBank2Sensor1";
			internal const string O2SensorLambdaBank2Sensor2 = "O2SensorLambdaBank2Sensor2";
			internal const string AbsoluteThrottlePositionG = "AbsoluteThrottlePositionG";
			internal const string EngineFrictionPercentTorque = "EngineFrictionPercentTorque";
			internal const string PMSensorOutputDataSupported = "PMSensorOutputDataSupported";
			internal const string PMSensorOperatingStatusBank1Sensor1 = "PMSensorOperatingStatusBank1Sensor1";
			internal const string PMSensorActiveStatusBank1Sensor1 = "PMSensorActiveStatusBank1Sensor1";
			internal const string PMSensorRegenStatusBank1Sensor1 = "PMSensorRegenStatusBank1Sensor1";
			internal const string PMSensorNormalizedOutputValueBank1Sensor1 = "PMSensorNormalizedOutputValueBank1Sensor1";
			internal const string PMSensorOperatingStatusBank2Sensor1 = "PMSensorOperatingStatusBank2Sensor1";
			internal const string PMSensorActiveStatusBank2Sensor1 = "PMSensorActiveStatusBank2Sensor1";
			internal const string PMSensorRegenStatusBank2Sensor1 = "PMSensorRegenStatusBank2Sensor1";
			internal const string PMSensorNormalizedOutputValueBank2Sensor1 = "PMSensorNormalizedOutputValueBank2Sensor1";
			internal const string WWHDiscriminatoryNondiscriminatoryDisplayStrategy = "WWHDiscriminatoryNondiscriminatoryDisplayStrategy";
			internal const string WWHVehicleMalfunctionIndicatorStatus = "WWHVehicleMalfunctionIndicatorStatus";
			internal const string WWHEmissionSystemReadiness = "WWHEmissionSystemReadiness";
			internal const string WWHContinuousMICounter = "WWHContinuousMICounter";
			internal const string WWHECUMalfunctionIndicationStatus = "WWHECUMalfunctionIndicationStatus";
			internal const string WWHECUContinuousMICounter = "WWHECUContinuousMICounter";
			internal const string WWHECUHighestECUB1Counter = "WWHECUHighestECUB1Counter";
			internal const string FuelSystemControlStatusSupported = "FuelSystemControlStatusSupported";
			internal const string FuelSystemControlStatus = "FuelSystemControlStatus";
			internal const string WWHOBDVehicleCountersSupported = "WWHOBDVehicleCountersSupported";
			internal const string WWHOBDVehicleCumulativeContinuousMICounter = "WWHOBDVehicleCumulativeContinuousMICounter";
			internal const string NOxWarningAndInducementSystemsSupported = "NOxWarningAndInducementSystemsSupported";
			internal const string NOxWarningAndInducementSystemStatus = "NOxWarningAndInducementSystemStatus";
			internal const string NOxSystemReagentQualityCounter = "NOxSystemReagentQualityCounter";
			internal const string NOxSystemReagentConsumptionCounter = "NOxSystemReagentConsumptionCounter";
			internal const string NOxSystemDosingActivityCounter = "NOxSystemDosingActivityCounter";
			internal const string NOxSystemEGRValveCounter = "NOxSystemEGRValveCounter";
			internal const string NOxSystemMonitoringSystemCounter = "NOxSystemMonitoringSystemCounter";
			/// <summary>
			/// The S5ToS8 support strings sit between the bank 1 sensors 1 to 4 and the bank 1
			/// sensors 5 to 8 in the same places as their fields.
			/// </summary>
			internal const string ExhaustGasTemperatureBank1S5ToS8SensorDataSupported = "ExhaustGasTemperatureBank1S5ToS8SensorDataSupported";
			internal const string ExhaustGasTemperatureBank1Sensor5 = "ExhaustGasTemperatureBank1Sensor5";
			internal const string ExhaustGasTemperatureBank1Sensor6 = "ExhaustGasTemperatureBank1Sensor6";
			internal const string ExhaustGasTemperatureBank1Sensor7 = "ExhaustGasTemperatureBank1Sensor7";
			internal const string ExhaustGasTemperatureBank1Sensor8 = "ExhaustGasTemperatureBank1Sensor8";
			internal const string ExhaustGasTemperatureBank2S5ToS8SensorDataSupported = "ExhaustGasTemperatureBank2S5ToS8SensorDataSupported";
			internal const string ExhaustGasTemperatureBank2Sensor5 = "ExhaustGasTemperatureBank2Sensor5";
			internal const string ExhaustGasTemperatureBank2Sensor6 = "ExhaustGasTemperatureBank2Sensor6";
			internal const string ExhaustGasTemperatureBank2Sensor7 = "ExhaustGasTemperatureBank2Sensor7";
			internal const string ExhaustGasTemperatureBank2Sensor8 = "ExhaustGasTemperatureBank2Sensor8";
			internal const string HybridEVVehicleSystemDataSupported = "HybridEVVehicleSystemDataSupported";
			internal const string HybridEVChargingState = "HybridEVChargingState";
			internal const string EnhancedHybridEVChargingState = "EnhancedHybridEVChargingState";
			internal const string HybridEVBatterySystemVoltage = "HybridEVBatterySystemVoltage";
			internal const string HybridEVBatterySystemCurrent = "HybridEVBatterySystemCurrent";
			internal const string DieselExhaustFluidSensorOutputDataSupported = "DieselExhaustFluidSensorOutputDataSupported";
			internal const string DEFConcentration = "DEFConcentration";
			internal const string DEFTankTemperature = "DEFTankTemperature";
			internal const string DEFTankLevel = "DEFTankLevel";
			internal const string O2SensorWideRangeS3S4Supported = "O2SensorWideRangeS3S4Supported";
			internal const string O2SensorConcentrationBank1Sensor3 = "O2SensorConcentrationBank1Sensor3";
			internal const string O2SensorConcentrationBank1Sensor4 = "O2SensorConcentrationBank1Sensor4";
			internal const string O2SensorConcentrationBank2Sensor3 = "O2SensorConcentrationBank2Sensor3";
			internal const string O2SensorConcentrationBank2Sensor4 = "O2SensorConcentrationBank2Sensor4";
			internal const string O2SensorLambdaBank1Sensor3 = "O2SensorLambdaBank1Sensor3";
			internal const string O2SensorLambdaBank1Sensor4 = "O2SensorLambdaBank1Sensor4";
			internal const string O2SensorLambdaBank2Sensor3 = "O2SensorLambdaBank2Sensor3";
			internal const string O2SensorLambdaBank2Sensor4 = "O2SensorLambdaBank2Sensor4";
			internal const string EngineFuelRate = "EngineFuelRate";
			internal const string VehicleFuelRate = "VehicleFuelRate";
			internal const string EngineExhaustFlowRate = "EngineExhaustFlowRate";
			internal const string FuelSystemPercentageUseSupported = "FuelSystemPercentageUseSupported";
			internal const string FuelSystemAUsePercentageBank1 = "FuelSystemAUsePercentageBank1";
			internal const string FuelSystemBUsePercentageBank1 = "FuelSystemBUsePercentageBank1";
			internal const string FuelSystemAUsePercentageBank2 = "FuelSystemAUsePercentageBank2";
			internal const string FuelSystemBUsePercentageBank2 = "FuelSystemBUsePercentageBank2";
			internal const string FuelSystemAUsePercentageBank3 = "FuelSystemAUsePercentageBank3";
			internal const string FuelSystemBUsePercentageBank3 = "FuelSystemBUsePercentageBank3";
			internal const string FuelSystemAUsePercentageBank4 = "FuelSystemAUsePercentageBank4";
			internal const string FuelSystemBUsePercentageBank4 = "FuelSystemBUsePercentageBank4";
			internal const string SupportedPIDs5 = "SupportedPIDs5";
			internal const string NOxSensorCorrectedDataSupported = "NOxSensorCorrectedDataSupported";
			internal const string NOxSensorCorrectedConcentrationBank1Sensor1 = "NOxSensorCorrectedConcentrationBank1Sensor1";
			internal const string NOxSensorCorrectedConcentrationBank1Sensor2 = "NOxSensorCorrectedConcentrationBank1Sensor2";
			internal const string NOxSensorCorrectedConcentrationBank2Sensor1 = "NOxSensorCorrectedConcentrationBank2Sensor1";
			internal const string NOxSensorCorrectedConcentrationBank2Sensor2 = "NOxSensorCorrectedConcentrationBank2Sensor2";
			internal const string CylinderFuelRate = "CylinderFuelRate";
			internal const string EvapSystemVaporPressureSupported = "EvapSystemVaporPressureSupported";
			internal const string EvapSystemVaporPressureA = "EvapSystemVaporPressureA";
			internal const string EvapSystemVaporPressureAWideRange = "EvapSystemVaporPressureAWideRange";
			internal const string EvapSystemVaporPressureB = "EvapSystemVaporPressureB";
			internal const string EvapSystemVaporPressureBWideRange = "EvapSystemVaporPressureBWideRange";
			internal const string TransmissionActualGearStatusSupported = "TransmissionActualGearStatusSupported";
			internal const string TransmissionActualGearStatus = "TransmissionActualGearStatus";
			internal const string TransmissionActualGearRatio = "TransmissionActualGearRatio";
			internal const string DieselExhaustFluidDosingSupported = "DieselExhaustFluidDosingSupported";
			internal const string CommandedDEFDosing = "CommandedDEFDosing";
			internal const string DEFUsageCurrentDrivingCycle = "DEFUsageCurrentDrivingCycle";
			internal const string VehicleOdometerReading = "VehicleOdometerReading";
			internal const string NOxSensorS3S4DataSupported = "NOxSensorS3S4DataSupported";
			internal const string NOxSensorConcentrationBank1Sensor3 = "NOxSensorConcentrationBank1Sensor3";
			internal const string NOxSensorConcentrationBank1Sensor4 = "NOxSensorConcentrationBank1Sensor4";
			internal const string NOxSensorConcentrationBank2Sensor3 = "NOxSensorConcentrationBank2Sensor3";
			internal const string NOxSensorConcentrationBank2Sensor4 = "NOxSensorConcentrationBank2Sensor4";
			internal const string NOxSensorS3S4CorrectedDataSupported = "NOxSensorS3S4CorrectedDataSupported";
			/// <summary>
			/// The doubled Corrected wording appears in both the constant names and their values,
			/// so a lookup must use the exact spelling.
			/// </summary>
			internal const string NOxSensorCorrectedConcentrationBank1Sensor3Corrected = "NOxSensorCorrectedConcentrationBank1Sensor3Corrected";
			internal const string NOxSensorCorrectedConcentrationBank1Sensor4Corrected = "NOxSensorCorrectedConcentrationBank1Sensor4Corrected";
			internal const string NOxSensorCorrectedConcentrationBank2Sensor3Corrected = "NOxSensorCorrectedConcentrationBank2Sensor3Corrected";
			internal const string NOxSensorCorrectedConcentrationBank2Sensor4Corrected = "NOxSensorCorrectedConcentrationBank2Sensor4Corrected";
			internal const string MotorcycleInputOutputStatusSupported = "MotorcycleInputOutputStatusSupported";
			/// <summary>
			/// The final constant, matching the last field declared in SAEPIDs.
			/// </summary>
			internal const string MotorcycleABSDisableSwitchState = "MotorcycleABSDisableSwitchState";
		}
		
		#endregion
		
	}
}
