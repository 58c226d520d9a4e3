using System;
using WelmeBex.OBD2.Parameters.Responses;
namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Wide range oxygen sensors: one support PID with four concentration and four lambda PIDs;
    /// index i in both arrays is the same sensor.
    /// </summary>
    internal abstract class O2SensorWideRangeConcentrationLambdaConverter : ConverterWithSupportedData
    {
        protected O2SensorWideRangeConcentrationLambdaConverter()
            : base(17)
        {
        }

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: four concentrations of 0.001526 % a count, then four lambdas of 0.000122
            // a count, two bytes each.
            PID[] concentrationPids = this.ConcentrationPids;
            PID[] pids = [.. concentrationPids, .. this.LambdaPids];
            return this.ConvertSupported(bytes, timeStamp, options, this.SupportedPid, pids, 2,
                (i, raw) => i < concentrationPids.Length ? raw * 0.00152590218967 : raw * 0.000121919584955);
        }


        protected abstract PID SupportedPid { get; }
        protected abstract PID[] ConcentrationPids { get; }
        protected abstract PID[] LambdaPids { get; }
    }

    /// <summary>
    /// Sensors 1 and 2 of both banks gated by support PID 8C.
    /// </summary>
    internal class O2SensorWideRange8CConverter : O2SensorWideRangeConcentrationLambdaConverter
    {
        protected override PID SupportedPid
        {
            get { return PID.SAE.O2SensorWideRangeSupported; }
        }

        /// <summary>
        /// Order must match LambdaPids so each concentration pairs with its lambda.
        /// </summary>
        protected override PID[] ConcentrationPids
        {
            get { return new[] {PID.SAE.O2SensorConcentrationBank1Sensor1, PID.SAE.O2SensorConcentrationBank1Sensor2, PID.SAE.O2SensorConcentrationBank2Sensor1, PID.SAE.O2SensorConcentrationBank2Sensor2};}
        }

        protected override PID[] LambdaPids
        {
            get { return new[] {PID.SAE.O2SensorLambdaBank1Sensor1, PID.SAE.O2SensorLambdaBank1Sensor2, PID.SAE.O2SensorLambdaBank2Sensor1, PID.SAE.O2SensorLambdaBank2Sensor2};}
        }
    }

    /// <summary>
    /// Sensors 3 and 4 of both banks gated by support PID 9C.
    /// </summary>
    internal class O2SensorWideRange9CConverter : O2SensorWideRangeConcentrationLambdaConverter
    {
        protected override PID SupportedPid
        {
            get { return PID.SAE.O2SensorWideRangeS3S4Supported; }
        }

        protected override PID[] ConcentrationPids
        {
            get { return new[] {PID.SAE.O2SensorConcentrationBank1Sensor3, PID.SAE.O2SensorConcentrationBank1Sensor4, PID.SAE.O2SensorConcentrationBank2Sensor3, PID.SAE.O2SensorConcentrationBank2Sensor4};}
        }

        protected override PID[] LambdaPids
        {
            get { return new[] {PID.SAE.O2SensorLambdaBank1Sensor3, PID.SAE.O2SensorLambdaBank1Sensor4, PID.SAE.O2SensorLambdaBank2Sensor3, PID.SAE.O2SensorLambdaBank2Sensor4};}
        }
    }
}
