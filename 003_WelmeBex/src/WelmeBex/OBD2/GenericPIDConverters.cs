/*
 * Binds concrete PIDs to shared converter bases by overriding only properties. Percentage and
 * temperature subclasses each name one PID. Exhaust gas temperature subclasses pair a support PID
 * with four sensor PIDs, AECD run-time subclasses pair a bank PID with ten timer PIDs, and
 * wide-range oxygen subclasses pair a support PID with matching concentration and lambda arrays of
 * eight or four entries. Every array getter builds a new array on each read, and each array lists
 * its PIDs in ascending sensor or timer number.
 */
namespace WelmeBex.OBD2
{
    /// <summary>
    /// Like every percentage subclass in this file, it changes nothing but the PID. So all of them
    /// share one conversion and differ only in which PID the result is tied to.
    /// </summary>
    internal class RelativeThrottlePositionConverter : PercentageConverter {
        protected override PID PID { get { return PID.RelativeThrottlePosition; } }
    }

    /// <summary>
    /// Throttle position B; C and G further down have the same shape.
    /// </summary>
    internal class AbsoluteThrottlePositionBConverter : PercentageConverter {
        protected override PID PID { get { return PID.AbsoluteThrottlePositionB; } }
    }

    internal class AbsoluteThrottlePositionCConverter : PercentageConverter {
        protected override PID PID { get { return PID.AbsoluteThrottlePositionC; } }
    }

    /// <summary>
    /// Pedal positions D, E and F are three separate PIDs with the same conversion.
    /// </summary>
    internal class AcceleratorPedalPositionDConverter : PercentageConverter {
        protected override PID PID { get { return PID.AcceleratorPedalPositionD; } }
    }

    internal class AcceleratorPedalPositionEConverter : PercentageConverter {
        protected override PID PID { get { return PID.AcceleratorPedalPositionE; } }
    }

    internal class AcceleratorPedalPositionFConverter : PercentageConverter {
        protected override PID PID { get { return PID.AcceleratorPedalPositionF; } }
    }

    internal class CommandedThrottleActuatorConverter : PercentageConverter {
        protected override PID PID { get { return PID.CommandedThrottleActuator; } }
    }

    /// <summary>
    /// The PID it names is HybridBatteryRemainingLife.
    /// </summary>
    internal class HybridBatteryRemainingConverter : PercentageConverter {
        protected override PID PID { get { return PID.HybridBatteryRemainingLife; } }
    }
    internal class RelativeAcceleratorPedalPositionConverter : PercentageConverter {
        protected override PID PID { get { return PID.RelativeAcceleratorPedalPosition; } }
    }

    /// <summary>
    /// The temperature subclasses, this one and the ambient and manifold surface ones, also
    /// override only the PID.
    /// </summary>
    internal class IntakeAirTemperatureConverter : TemperatureConverter {
        protected override PID PID { get { return PID.IntakeAirTemperature; } }
    }

    internal class CommandedEGRConverter : PercentageConverter {
        protected override PID PID { get { return PID.CommandedEGR; } }
    }

    internal class CommandedEvaporativePurgeConverter : PercentageConverter {
        protected override PID PID { get { return PID.CommandedEvaporativePurge; } }
    }

    internal class AlcoholFuelPercentageConverter : PercentageConverter {
        protected override PID PID { get { return PID.AlcoholFuelPercentage; } }
    }

    internal class AmbientAirTempConverter : TemperatureConverter {
        protected override PID PID { get { return PID.AmbientAirTemp; } }
    }

    /// <summary>
    /// Covers bank 1, sensors 1 to 4, under the support PID ExhaustGasTemperatureBank1Sensors14.
    /// </summary>
    internal class ExhaustGasTemperatureBank1Data78Converter : ExhaustGasTemperatureConverter {
        protected override PID SupportedPid {
            get { return PID.ExhaustGasTemperatureBank1Sensors14; }
        }

        /// <summary>
        /// Returns a new four-entry array on each read, so a caller that changes it affects no
        /// later read. The sensors appear in order 1 to 4.
        /// </summary>
        protected override PID[] TemperaturePids {
            get {
                return new PID[4] {
                    PID.ExhaustGasTemperatureBank1Sensor1, 
                    PID.ExhaustGasTemperatureBank1Sensor2, 
                    PID.ExhaustGasTemperatureBank1Sensor3, 
                    PID.ExhaustGasTemperatureBank1Sensor4
                };
            }
        }
    }

    /// <summary>
    /// Same shape for bank 2, sensors 1 to 4.
    /// </summary>
    internal class ExhaustGasTemperatureBank2Data79Converter : ExhaustGasTemperatureConverter {
        protected override PID SupportedPid {
            get { return PID.ExhaustGasTemperatureBank2Sensors14; }
        }

        protected override PID[] TemperaturePids {
            get {
                return new PID[4] {
                    PID.ExhaustGasTemperatureBank2Sensor1,
                    PID.ExhaustGasTemperatureBank2Sensor2,
                    PID.ExhaustGasTemperatureBank2Sensor3,
                    PID.ExhaustGasTemperatureBank2Sensor4
                };
            }
        }
    }

    /// <summary>
    /// Bank 1 again, but sensors 5 to 8, under their own support PID.
    /// </summary>
    internal class ExhaustGasTemperatureBank1Data98Converter : ExhaustGasTemperatureConverter {
        protected override PID SupportedPid {
            get { return PID.ExhaustGasTemperatureBank1Sensors58; }
        }

        protected override PID[] TemperaturePids {
            get {
                return new PID[4] {
                    PID.ExhaustGasTemperatureBank1Sensor5,
                    PID.ExhaustGasTemperatureBank1Sensor6,
                    PID.ExhaustGasTemperatureBank1Sensor7,
                    PID.ExhaustGasTemperatureBank1Sensor8
                };
            }
        }
    }

    /// <summary>
    /// Bank 2, sensors 5 to 8.
    /// </summary>
    internal class ExhaustGasTemperatureBank2Data99Converter : ExhaustGasTemperatureConverter {
        protected override PID SupportedPid {
            get { return PID.ExhaustGasTemperatureBank2Sensors58; }
        }

        protected override PID[] TemperaturePids {
            get {
                return new PID[4] {
                    PID.ExhaustGasTemperatureBank2Sensor5,
                    PID.ExhaustGasTemperatureBank2Sensor6,
                    PID.ExhaustGasTemperatureBank2Sensor7,
                    PID.ExhaustGasTemperatureBank2Sensor8
                };
            }
        }
    }

	/// <summary>
	/// Bank0 maps to timers 1 to 10, which is the first case of the rule stated on the Bank8
	/// converter.
	/// </summary>
	internal class EngineRunTimeForAECD81Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid {
            get { return PID.EngineRunTimeForAECDBank0; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                // Each bank has ten timers. The trailing comma after the last entry is allowed by
                // C# and adds no element.
                return new PID[10]
                {
                    PID.EngineRunTimeForAECD1,
                    PID.EngineRunTimeForAECD2,
                    PID.EngineRunTimeForAECD3,
                    PID.EngineRunTimeForAECD4,
                    PID.EngineRunTimeForAECD5,
                    PID.EngineRunTimeForAECD6,
                    PID.EngineRunTimeForAECD7,
                    PID.EngineRunTimeForAECD8,
                    PID.EngineRunTimeForAECD9,
                    PID.EngineRunTimeForAECD10,
                };
            }
        }
    }

	/// <summary>
	/// Bank1 maps to timers 11 to 20.
	/// </summary>
	internal class EngineRunTimeForAECD82Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return PID.EngineRunTimeForAECDBank1; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                return new PID[10]
                {
                    PID.EngineRunTimeForAECD11,
                    PID.EngineRunTimeForAECD12,
                    PID.EngineRunTimeForAECD13,
                    PID.EngineRunTimeForAECD14,
                    PID.EngineRunTimeForAECD15,
                    PID.EngineRunTimeForAECD16,
                    PID.EngineRunTimeForAECD17,
                    PID.EngineRunTimeForAECD18,
                    PID.EngineRunTimeForAECD19,
                    PID.EngineRunTimeForAECD20,
                };
            }
        }
    }

	/// <summary>
	/// Bank8 maps to timers 81 to 90, so the timer range is ten times the bank number plus 1 to 10.
	/// </summary>
	internal class EngineRunTimeForAECD89Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return PID.EngineRunTimeForAECDBank8; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                return new PID[10]
                {
                    PID.EngineRunTimeForAECD81,
                    PID.EngineRunTimeForAECD82,
                    PID.EngineRunTimeForAECD83,
                    PID.EngineRunTimeForAECD84,
                    PID.EngineRunTimeForAECD85,
                    PID.EngineRunTimeForAECD86,
                    PID.EngineRunTimeForAECD87,
                    PID.EngineRunTimeForAECD88,
                    PID.EngineRunTimeForAECD89,
                    PID.EngineRunTimeForAECD90,
                };
            }
        }
    }

	/// <summary>
	/// Bank9 maps to timers 91 to 100.
	/// </summary>
	internal class EngineRunTimeForAECD8AConverter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return PID.EngineRunTimeForAECDBank9; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                // Timer 100 is the highest timer in this file.
                return new PID[10]
                {
                    PID.EngineRunTimeForAECD91,
                    PID.EngineRunTimeForAECD92,
                    PID.EngineRunTimeForAECD93,
                    PID.EngineRunTimeForAECD94,
                    PID.EngineRunTimeForAECD95,
                    PID.EngineRunTimeForAECD96,
                    PID.EngineRunTimeForAECD97,
                    PID.EngineRunTimeForAECD98,
                    PID.EngineRunTimeForAECD99,
                    PID.EngineRunTimeForAECD100,
                };
            }
        }
    }
	    
    /// <summary>
    /// Temperature converter for the manifold surface PID.
    /// </summary>
    internal class ManifoldSurfaceTemperatureConverter : TemperatureConverter {
        protected override PID PID { get { return PID.ManifoldSurfaceTemperature; } }
    }

    /// <summary>
    /// Eight wide-range sensors, 1 to 8, reported under the support PID O2SensorWideRangePresent8.
    /// </summary>
    internal class O2SensorWideRange8CConverter : O2SensorWideRangeConcentrationLambdaConverter {
        protected override PID SupportedPid {
            get { return PID.O2SensorWideRangePresent8; }
        }

        /// <summary>
        /// This array and LambdaPids list the same sensor numbers in the same order, so entry i of
        /// each refers to the same sensor.
        /// </summary>
        protected override PID[] ConcentrationPids {
            get { return new PID[8] { 
                PID.O2SensorWideRangeConcentration1, 
                PID.O2SensorWideRangeConcentration2, 
                PID.O2SensorWideRangeConcentration3,
                PID.O2SensorWideRangeConcentration4, 
                PID.O2SensorWideRangeConcentration5,
                PID.O2SensorWideRangeConcentration6,
                PID.O2SensorWideRangeConcentration7,
                PID.O2SensorWideRangeConcentration8
                };
            }
        }

        protected override PID[] LambdaPids {
            get {
                return new PID[8] { 
                    PID.O2SensorWideRange1, 
                    PID.O2SensorWideRange2, 
                    PID.O2SensorWideRange3, 
                    PID.O2SensorWideRange4, 
                    PID.O2SensorWideRange5,
                    PID.O2SensorWideRange6,
                    PID.O2SensorWideRange7,
                    PID.O2SensorWideRange8
                };
            }
        }
    }

    /// <summary>
    /// Covers only sensors 9 to 12, so both of its arrays hold four entries instead of eight.
    /// </summary>
    internal class O2SensorWideRange9CConverter : O2SensorWideRangeConcentrationLambdaConverter {
        protected override PID SupportedPid {
            get { return PID.O2SensorWideRangePresent9; }
        }

        protected override PID[] ConcentrationPids {
            get {
                return new PID[4] {
                    PID.O2SensorWideRangeConcentration9,
                    PID.O2SensorWideRangeConcentration10,
                    PID.O2SensorWideRangeConcentration11,
                    PID.O2SensorWideRangeConcentration12
                };
            }
        }

        /// <summary>
        /// Lists sensors 9 to 12, matching ConcentrationPids entry for entry.
        /// </summary>
        protected override PID[] LambdaPids {
            get {
                return new PID[4] {
                    PID.O2SensorWideRange9,
                    PID.O2SensorWideRange10,
                    PID.O2SensorWideRange11,
                    PID.O2SensorWideRange12
                };
            }
        }

    }

    /// <summary>
    /// Throttle position G sits last in the file but has the same shape as B and C.
    /// </summary>
    internal class AbsoluteThrottlePositionGConverter : PercentageConverter {
        protected override PID PID { get { return PID.AbsoluteThrottlePositionG; } }
    }
}
