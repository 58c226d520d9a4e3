namespace WelmeBex.OBD2 {
    /// <summary>
    /// Each subclass pairs a lambda PID with a current PID for one wide-range oxygen sensor.
    /// </summary>
    internal abstract class OxygenSensorLambdaCurrentConverter : BaseConverter {

        protected abstract PID PIDLambda {
            get;
        }
        protected abstract PID PIDCurrent {
            get;
        }

        /// <summary>
        /// 0.00390625 is 1/256, the same as 128/32768; a raw count of 256 scales to 1.0.
        /// </summary>
        internal static double CurrentScaleFactor = 0.00390625;    // 128/32768
        /// <summary>
        /// This equals 1/32768; a raw count of 32768 scales to 1.0.
        /// </summary>
        internal static double LambdaScaleFactor = 0.0000305175781;// 2/65536;
    }

    /// <summary>
    /// Sensors 1 to 8 use the same pattern and differ only in the two PIDs they return.
    /// </summary>
    internal class OxygenSensor1DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter {
        protected override PID PIDLambda {
            get { return PID.OxygenSensor1DataWideRange; }
        }

        protected override PID PIDCurrent {
            get { return PID.OxygenSensor1DataWideRangeCurrent; }
        }
    }

    internal class OxygenSensor2DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter {
        protected override PID PIDLambda {
            get { return PID.OxygenSensor2DataWideRange; }
        }

        protected override PID PIDCurrent {
            get { return PID.OxygenSensor2DataWideRangeCurrent; }
        }
    }

    internal class OxygenSensor3DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter {
        protected override PID PIDLambda {
            get { return PID.OxygenSensor3DataWideRange; }
        }

        protected override PID PIDCurrent {
            get { return PID.OxygenSensor3DataWideRangeCurrent; }
        }
    }

    internal class OxygenSensor4DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter {
        protected override PID PIDLambda {
            get { return PID.OxygenSensor4DataWideRange; }
        }

        protected override PID PIDCurrent {
            get { return PID.OxygenSensor4DataWideRangeCurrent; }
        }
    }

    internal class OxygenSensor5DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter {
        protected override PID PIDLambda {
            get { return PID.OxygenSensor5DataWideRange; }
        }

        protected override PID PIDCurrent {
            get { return PID.OxygenSensor5DataWideRangeCurrent; }
        }
    }

    internal class OxygenSensor6DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter {
        protected override PID PIDLambda {
            get { return PID.OxygenSensor6DataWideRange; }
        }

        protected override PID PIDCurrent {
            get { return PID.OxygenSensor6DataWideRangeCurrent; }
        }
    }

    internal class OxygenSensor7DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter {
        protected override PID PIDLambda {
            get { return PID.OxygenSensor7DataWideRange; }
        }

        protected override PID PIDCurrent {
            get { return PID.OxygenSensor7DataWideRangeCurrent; }
        }
    }

    internal class OxygenSensor8DataWideRangeCurrentConverter : OxygenSensorLambdaCurrentConverter {
        protected override PID PIDLambda {
            get { return PID.OxygenSensor8DataWideRange; }
        }

        protected override PID PIDCurrent {
            get { return PID.OxygenSensor8DataWideRangeCurrent; }
        }
    }


}
