/*
 * Holds the options each converter receives in convertCore: a flag for ignoring the support byte,
 * and a nested object of scale factors. The scale factors are read and written as doubles.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    public class ConverterOptions
    {
        /// <summary>
        /// Shared instance, so setting IgnoreSupportByte or a scale factor on it changes it for
        /// every caller that uses Default.
        /// </summary>
        internal static readonly ConverterOptions Default = new ConverterOptions();

        internal bool IgnoreSupportByte
        {
            get => this.ignoreSupportByte;
            set => this.ignoreSupportByte = value;
        }

        internal ConverterOptionsTestConfiguration TestConfiguration => this.testConfiguration;

        private bool ignoreSupportByte;

        /// <summary>
        /// The field is readonly and the property has no setter, so TestConfiguration returns the
        /// same object for the life of the options.
        /// </summary>
        private readonly ConverterOptionsTestConfiguration testConfiguration = new ConverterOptionsTestConfiguration();

        /// <summary>
        /// Its scale factors are auto-properties, so each reads 0 until it is assigned.
        /// </summary>
        internal class ConverterOptionsTestConfiguration
        {
            internal double LambdaScaleFactor
            {
                get;
                set;
            }

            internal double OxygenSensorLambdaVoltageScaleFactor
            {
                get;
                set;
            }

            internal double OxygenSensorLambdaCurrentScaleFactor
            {
                get;
                set;
            }

            internal double IntakeManifoldPressureScaleFactor
            {
                get;
                set;
            }

            internal double MassAirFlowRateScaleFactor
            {
                get;
                set;
            }

            private double lambdaScaleFactor;

            private double oxygenSensorLambdaVoltageScaleFactor;

            private double oxygenSensorLambdaCurrentScaleFactor;

            private double intakeManifoldPressureScaleFactor;

            private double massAirFlowRateScaleFactor;
        }
    }
}
