namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Wide range oxygen sensors: one support PID with eight concentration and eight lambda PIDs;
    /// index i in both arrays is the same sensor.
    /// </summary>
    internal abstract class O2SensorWideRangeConcentrationLambdaConverter : ConverterWithSupportedData
    {
        protected abstract PID SupportedPid { get; }
        protected abstract PID[] ConcentrationPids { get; }
        protected abstract PID[] LambdaPids { get; }
    }

    /// <summary>
    /// Sensors 1 to 8 gated by support PID 8C.
    /// </summary>
    internal class O2SensorWideRange8CConverter : O2SensorWideRangeConcentrationLambdaConverter
    {
        protected override PID SupportedPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs_8C; }
        }

        /// <summary>
        /// Order must match LambdaPids so each concentration pairs with its lambda.
        /// </summary>
        protected override PID[] ConcentrationPids
        {
            get { return new[] {WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor1Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor2Concentration,
            WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor3Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor4Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor5Concentration,
            WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor6Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor7Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor8Concentration};}
        }

        protected override PID[] LambdaPids
        {
            get { return new[] {WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor1Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor2Lambda,
            WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor3Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor4Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor5Lambda
            ,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor6Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor7Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor8Lambda};}
        }
    }

    /// <summary>
    /// Same sensor PIDs as the 8C converter but gated by support PID 9C, so both converters yield
    /// the same concentration and lambda PIDs.
    /// </summary>
    internal class O2SensorWideRange9CConverter : O2SensorWideRangeConcentrationLambdaConverter
    {
        protected override PID SupportedPid
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs_9C; }
        }

        protected override PID[] ConcentrationPids
        {
            get { return new[] {WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor1Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor2Concentration,
            WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor3Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor4Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor5Concentration,
            WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor6Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor7Concentration, WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor8Concentration};}
        }

        protected override PID[] LambdaPids
        {
            get { return new[] {WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor1Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor2Lambda,
            WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor3Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor4Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor5Lambda
            ,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor6Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor7Lambda,WelmeBex.OBD2.Parameters.PIDs.M1_O2_WR_Sensor8Lambda};}
        }
    }
}
