/*
 * Declares the lambda and current PIDs that each subclass must supply, and scale factors for raw
 * current and lambda values.
 */
namespace WelmeBex.OBD2.Parameters.Converters {
    internal abstract partial class OxygenSensorLambdaCurrentConverter : BaseConverter {

        protected abstract PID PIDLambda {
            get;
        }
        protected abstract PID PIDCurrent {
            get;
        }

        /// <summary>
        /// 0.00390625 is exactly 1/256.
        /// </summary>
        internal static double CurrentScaleFactor = 0.00390625;    // 128/32768
        internal static double LambdaScaleFactor = 0.0000305175781;// 2/65536;
    }
}
