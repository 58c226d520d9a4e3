/*
 * Converters for replies that pack several fixed-width values behind one support PID. Exhaust gas
 * temperatures are four two-byte sensors per bank, engine run timers for AECD are ten four-byte
 * timers per range, and the manifold surface temperature uses the shared temperature conversion.
 * Each abstract base sets the width and the value formula and passes them to ConvertSupported. Its
 * subclasses name only the support PID and the ordered data PIDs, whose order decides which value
 * each PID gets.
 */
using System;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Subclasses differ only in the bank and the sensor numbers; the formula and the two-byte
    /// width are shared.
    /// </summary>
    internal abstract class ExhaustGasTemperatureConverter : ConverterWithSupportedData
    {
        protected ExhaustGasTemperatureConverter()
            : base(9)
        {
        }

        /// <summary>
        /// Worked example: a raw value of 4000 gives 4000 / 10.0 = 400, minus 40 = 360 degrees
        /// Celsius. A raw 0 gives -40, and 65535 gives 6513.5.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: four sensors of (A * 256 + B) / 10 - 40 degrees Celsius each.
            return this.ConvertSupported(bytes, timeStamp, options, this.SupportedPid, this.TemperaturePids, 2, (i, raw) => raw / 10.0 - 40);
        }


        /// <summary>
        /// The support PID whose result tells which of the four sensors the reply carries.
        /// </summary>
        protected abstract PID SupportedPid { get; }
        /// <summary>
        /// The order is sensor order: the first two-byte slot goes to element 0. Each get builds a
        /// new array.
        /// </summary>
        protected abstract PID[] TemperaturePids { get; }
    }

    /// <summary>
    /// Bank 1, sensors 1 to 4.
    /// </summary>
    internal class ExhaustGasTemperatureBank1Data78Converter : ExhaustGasTemperatureConverter
    {
        protected override PID SupportedPid
        {
            get { return PID.SAE.ExhaustGasTemperatureBank1SensorDataSupported; }
        }

        protected override PID[] TemperaturePids
        {
            get { return new []{ PID.SAE.ExhaustGasTemperatureBank1Sensor1, PID.SAE.ExhaustGasTemperatureBank1Sensor2,
                PID.SAE.ExhaustGasTemperatureBank1Sensor3, PID.SAE.ExhaustGasTemperatureBank1Sensor4}; }
        }
    }

    /// <summary>
    /// Bank 2, sensors 1 to 4.
    /// </summary>
    internal class ExhaustGasTemperatureBank2Data79Converter : ExhaustGasTemperatureConverter
    {
        protected override PID SupportedPid
        {
            get { return PID.SAE.ExhaustGasTemperatureBank2SensorDataSupported; }
        }

        protected override PID[] TemperaturePids
        {
            get { return new[]{ PID.SAE.ExhaustGasTemperatureBank2Sensor1, PID.SAE.ExhaustGasTemperatureBank2Sensor2,
                PID.SAE.ExhaustGasTemperatureBank2Sensor3, PID.SAE.ExhaustGasTemperatureBank2Sensor4}; }
        }
    }

    /// <summary>
    /// Bank 1, sensors 5 to 8, behind their own support PID.
    /// </summary>
    internal class ExhaustGasTemperatureBank1Data98Converter : ExhaustGasTemperatureConverter
    {
        protected override PID SupportedPid
        {
            get { return PID.SAE.ExhaustGasTemperatureBank1S5ToS8SensorDataSupported; }
        }

        protected override PID[] TemperaturePids
        {
            get { return new[] { PID.SAE.ExhaustGasTemperatureBank1Sensor5, PID.SAE.ExhaustGasTemperatureBank1Sensor6,
                PID.SAE.ExhaustGasTemperatureBank1Sensor7, PID.SAE.ExhaustGasTemperatureBank1Sensor8}; }
        }
    }

    /// <summary>
    /// Bank 2, sensors 5 to 8.
    /// </summary>
    internal class ExhaustGasTemperatureBank2Data99Converter : ExhaustGasTemperatureConverter
    {
        protected override PID SupportedPid
        {
            get { return PID.SAE.ExhaustGasTemperatureBank2S5ToS8SensorDataSupported; }
        }

        protected override PID[] TemperaturePids
        {
            get { return new[] { PID.SAE.ExhaustGasTemperatureBank2Sensor5, PID.SAE.ExhaustGasTemperatureBank2Sensor6,
                PID.SAE.ExhaustGasTemperatureBank2Sensor7, PID.SAE.ExhaustGasTemperatureBank2Sensor8}; }
        }
    }

    /// <summary>
    /// Each subclass covers five AECDs with two timers each, so ten PIDs at four bytes apiece.
    /// </summary>
    internal abstract class EngineRunTimeForAECDConverter : ConverterWithSupportedData
    {
        protected EngineRunTimeForAECDConverter()
            : base(41)
        {
        }

        /// <summary>
        /// The raw count is passed on unchanged, so 7200 is reported as 7200 seconds, which is two
        /// hours.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: ten timers of four bytes, one second a count.
            return this.ConvertSupported(bytes, timeStamp, options, this.SupportPid, this.TimerPids, 4, (i, raw) => raw);
        }


        /// <summary>
        /// Its result tells which of the ten timers the reply carries.
        /// </summary>
        protected abstract PID SupportPid { get; }
        /// <summary>
        /// The order pairs each AECD's timer 1 with its timer 2 before moving on to the next AECD.
        /// Slot k goes to element k.
        /// </summary>
        protected abstract PID[] TimerPids { get; }
    }

    /// <summary>
    /// AECD 1 to 5, in the order AECD1 timer 1, AECD1 timer 2, AECD2 timer 1 and so on.
    /// </summary>
    internal class EngineRunTimeForAECD81Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return PID.SAE.RunTimeforAECD1to5Supported; }
        }

        protected override PID[] TimerPids
        {
            get { return new []{PID.SAE.TotalRunTimeWithEIAECD1Timer1Active, PID.SAE.TotalRunTimeWithEIAECD1Timer2Active, PID.SAE.TotalRunTimeWithEIAECD2Timer1Active,
                PID.SAE.TotalRunTimeWithEIAECD2Timer2Active, PID.SAE.TotalRunTimeWithEIAECD3Timer1Active, PID.SAE.TotalRunTimeWithEIAECD3Timer2Active,
                PID.SAE.TotalRunTimeWithEIAECD4Timer1Active, PID.SAE.TotalRunTimeWithEIAECD4Timer2Active, PID.SAE.TotalRunTimeWithEIAECD5Timer1Active,
                PID.SAE.TotalRunTimeWithEIAECD5Timer2Active}; }
        }
    }

    /// <summary>
    /// AECD 6 to 10, in the same pairwise order.
    /// </summary>
    internal class EngineRunTimeForAECD82Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return PID.SAE.RunTimeforAECD6to10Supported; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                return new[]{PID.SAE.TotalRunTimeWithEIAECD6Timer1Active, PID.SAE.TotalRunTimeWithEIAECD6Timer2Active, PID.SAE.TotalRunTimeWithEIAECD7Timer1Active,
                PID.SAE.TotalRunTimeWithEIAECD7Timer2Active, PID.SAE.TotalRunTimeWithEIAECD8Timer1Active, PID.SAE.TotalRunTimeWithEIAECD8Timer2Active,
                PID.SAE.TotalRunTimeWithEIAECD9Timer1Active, PID.SAE.TotalRunTimeWithEIAECD9Timer2Active, PID.SAE.TotalRunTimeWithEIAECD10Timer1Active,
                PID.SAE.TotalRunTimeWithEIAECD10Timer2Active}; 
            }
        }
    }

    /// <summary>
    /// Timers 21 to 30 (AECD 11 to 15) behind support PID 89.
    /// </summary>
    internal class EngineRunTimeForAECD89Converter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return PID.SAE.RunTimeforAECD11to15Supported; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                return new[]{PID.SAE.TotalRunTimeWithEIAECD11Timer1Active, PID.SAE.TotalRunTimeWithEIAECD11Timer2Active, PID.SAE.TotalRunTimeWithEIAECD12Timer1Active,
                PID.SAE.TotalRunTimeWithEIAECD12Timer2Active, PID.SAE.TotalRunTimeWithEIAECD13Timer1Active, PID.SAE.TotalRunTimeWithEIAECD13Timer2Active,
                PID.SAE.TotalRunTimeWithEIAECD14Timer1Active, PID.SAE.TotalRunTimeWithEIAECD14Timer2Active, PID.SAE.TotalRunTimeWithEIAECD15Timer1Active,
                PID.SAE.TotalRunTimeWithEIAECD15Timer2Active}; 
            }
        }
    }

    /// <summary>
    /// Timers 31 to 40 (AECD 16 to 20) behind support PID 8A.
    /// </summary>
    internal class EngineRunTimeForAECD8AConverter : EngineRunTimeForAECDConverter
    {
        protected override PID SupportPid
        {
            get { return PID.SAE.RunTimeforAECD16to20Supported; }
        }

        protected override PID[] TimerPids
        {
            get
            {
                return new[]{PID.SAE.TotalRunTimeWithEIAECD16Timer1Active, PID.SAE.TotalRunTimeWithEIAECD16Timer2Active, PID.SAE.TotalRunTimeWithEIAECD17Timer1Active,
                PID.SAE.TotalRunTimeWithEIAECD17Timer2Active, PID.SAE.TotalRunTimeWithEIAECD18Timer1Active, PID.SAE.TotalRunTimeWithEIAECD18Timer2Active,
                PID.SAE.TotalRunTimeWithEIAECD19Timer1Active, PID.SAE.TotalRunTimeWithEIAECD19Timer2Active, PID.SAE.TotalRunTimeWithEIAECD20Timer1Active,
                PID.SAE.TotalRunTimeWithEIAECD20Timer2Active}; 
            }
        }
    }

    /// <summary>
    /// Only names the PID; the conversion comes from TemperatureConverter.
    /// </summary>
    internal class ManifoldSurfaceTemperatureConverter : TemperatureConverter
    {
        protected override PID PID => PID.SAE.ManifoldSurfaceTemperature;
    }
}
