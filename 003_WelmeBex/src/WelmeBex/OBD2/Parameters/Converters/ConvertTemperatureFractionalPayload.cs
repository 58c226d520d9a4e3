using WelmeBex.Resources;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Groups four exhaust temperature PIDs under one support PID; the array order gives sensor 1
    /// to 4.
    /// </summary>
    internal abstract class ExhaustGasTemperatureConverter : ConverterWithSupportedData
    {
        protected abstract PID SupportedPid { get; }
        protected abstract PID[] TemperaturePids { get; }
    }

    /// <summary>
    /// Bank 1 readings gated by support PID 78.
    /// </summary>
    internal class ExhaustGasTemperatureBank1Data78Converter : ExhaustGasTemperatureConverter
    {
        protected override PID SupportedPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs_78; }
        }

        protected override PID[] TemperaturePids
        {
            get { return new []{ WelmeBex.OBD2.Parameters.PIDs.M1_Bank1Sensor1Temperature, WelmeBex.OBD2.Parameters.PIDs.M1_Bank1Sensor2Temperature,
                WelmeBex.OBD2.Parameters.PIDs.M1_Bank1Sensor3Temperature, WelmeBex.OBD2.Parameters.PIDs.M1_Bank1Sensor4Temperature}; }
        }
    }

    /// <summary>
    /// Bank 2 readings gated by support PID 79.
    /// </summary>
    internal class ExhaustGasTemperatureBank2Data79Converter : ExhaustGasTemperatureConverter
    {
        protected override PID SupportedPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs_79; }
        }

        protected override PID[] TemperaturePids
        {
            get { return new[]{ WelmeBex.OBD2.Parameters.PIDs.M1_Bank2Sensor1Temperature, WelmeBex.OBD2.Parameters.PIDs.M1_Bank2Sensor2Temperature,
                WelmeBex.OBD2.Parameters.PIDs.M1_Bank2Sensor3Temperature, WelmeBex.OBD2.Parameters.PIDs.M1_Bank2Sensor4Temperature}; }
        }
    }

    /// <summary>
    /// Bank 1 again, but reads the alternate sensor PIDs under support PID 98, so both bank 1 sets
    /// can coexist.
    /// </summary>
    internal class ExhaustGasTemperatureBank1Data98Converter : ExhaustGasTemperatureConverter
    {
        protected override PID SupportedPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs_98; }
        }

        protected override PID[] TemperaturePids
        {
            get { return new[] { WelmeBex.OBD2.Parameters.PIDs.M1_Bank1Sensor1Temperature_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_Bank1Sensor2Temperature_Alternate,
                WelmeBex.OBD2.Parameters.PIDs.M1_Bank1Sensor3Temperature_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_Bank1Sensor4Temperature_Alternate}; }
        }
    }

    /// <summary>
    /// Bank 2 alternate sensor PIDs under support PID 99.
    /// </summary>
    internal class ExhaustGasTemperatureBank2Data99Converter : ExhaustGasTemperatureConverter
    {
        protected override PID SupportedPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs_99; }
        }

        protected override PID[] TemperaturePids
        {
            get { return new[] { WelmeBex.OBD2.Parameters.PIDs.M1_Bank2Sensor1Temperature_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_Bank2Sensor2Temperature_Alternate,
                WelmeBex.OBD2.Parameters.PIDs.M1_Bank2Sensor3Temperature_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_Bank2Sensor4Temperature_Alternate}; }
        }
    }

    /// <summary>
    /// Groups ten engine run time timers under one support PID; array position gives the timer
    /// number.
    /// </summary>
    internal abstract class EngineRunTimeForAECDConverter : ConverterWithSupportedData
    {
        protected abstract PID SupportPid { get; }
        protected abstract PID[] TimerPids { get; }
    }

    /// <summary>
    /// Timers 1 to 10 behind the shared 81/88 support PID.
    /// </summary>
    internal class EngineRunTimeForAECD81Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_RunTimeForAECD81_88; }
        }

        protected override PID[] TimerPids
        {
            get { return new []{WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_1, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_2, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_3,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_4, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_5, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_6,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_7, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_8, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_9,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_10}; }
        }
    }

    /// <summary>
    /// Timers 11 to 20 behind the shared 82/89 support PID.
    /// </summary>
    internal class EngineRunTimeForAECD82Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_RunTimeForAECD82_89; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                return new[]{WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_11, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_12, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_13,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_14, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_15, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_16,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_17, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_18, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_19,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_20}; 
            }
        }
    }

    /// <summary>
    /// Returns exactly the same support PID and timers as the 82 converter, so both yield the same
    /// PIDs.
    /// </summary>
    internal class EngineRunTimeForAECD89Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_RunTimeForAECD82_89; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                return new[]{WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_11, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_12, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_13,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_14, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_15, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_16,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_17, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_18, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_19,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_20}; 
            }
        }
    }

    /// <summary>
    /// Timers 11 to 20 in their alternate form, gated by support PID 8A, kept apart from the
    /// non-alternate timers.
    /// </summary>
    internal class EngineRunTimeForAECD8AConverter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_RunTimeForAECD8A; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                return new[]{WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_11_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_12_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_13_Alternate,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_14_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_15_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_16_Alternate,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_17_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_18_Alternate, WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_19_Alternate,
                WelmeBex.OBD2.Parameters.PIDs.M1_AECD_RunTime_20_Alternate}; 
            }
        }
    }

    /// <summary>
    /// A single temperature PID using the shared temperature scaling, with no support PID.
    /// </summary>
    internal class ManifoldSurfaceTemperatureConverter : TemperatureConverter
    {
        protected override PID PID => WelmeBex.OBD2.Parameters.PIDs.M1_ManifoldSurfaceTemperature;
    }
}
