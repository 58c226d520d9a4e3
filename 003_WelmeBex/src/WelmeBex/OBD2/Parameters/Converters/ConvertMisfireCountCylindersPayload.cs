using WelmeBex.Resources;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Eight cylinder slots behind one support PID; DataPID1 to DataPID8 map to consecutive
    /// cylinders of the block.
    /// </summary>
    internal abstract class Misfire8CylindersConverter : ConverterWithSupportedData
    {
        protected abstract PID SupportPID { get; }
        protected abstract PID DataPID1 { get; }
        protected abstract PID DataPID2 { get; }
        protected abstract PID DataPID3 { get; }
        protected abstract PID DataPID4 { get; }
        protected abstract PID DataPID5 { get; }
        protected abstract PID DataPID6 { get; }
        protected abstract PID DataPID7 { get; }
        protected abstract PID DataPID8 { get; }
    }

    /// <summary>
    /// Current misfire counts for cylinders 1 to 8.
    /// </summary>
    internal class MisfireCylinder1To8CurrentDataConverter : Misfire8CylindersConverter
    {
        protected override PID SupportPID
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCylinders1To8CurrentDataSupport;
        }

        protected override PID DataPID1
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder1;
        }

        protected override PID DataPID2
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder2;
        }

        protected override PID DataPID3
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder3;
        }

        protected override PID DataPID4
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder4;
        }

        protected override PID DataPID5
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder5;
        }

        protected override PID DataPID6
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder6;
        }

        protected override PID DataPID7
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder7;
        }

        protected override PID DataPID8
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder8;
        }
    }

    /// <summary>
    /// Current misfire counts for cylinders 9 to 16; DataPID1 here is cylinder 9, not cylinder 1.
    /// </summary>
    internal class MisfireCylinder9To16CurrentDataConverter : Misfire8CylindersConverter
    {
        protected override PID SupportPID
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCylinders9To16CurrentDataSupport;
        }

        protected override PID DataPID1
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder9;
        }

        protected override PID DataPID2
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder10;
        }

        protected override PID DataPID3
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder11;
        }

        protected override PID DataPID4
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder12;
        }

        protected override PID DataPID5
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder13;
        }

        protected override PID DataPID6
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder14;
        }

        protected override PID DataPID7
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder15;
        }

        protected override PID DataPID8
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCurrentDataCylinder16;
        }
    }

    /// <summary>
    /// EWMA misfire data for cylinders 1 to 8, under its own support PID apart from current data.
    /// </summary>
    internal class MisfireCylinder1To8EWMADataConverter : Misfire8CylindersConverter
    {
        protected override PID SupportPID
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCylinders1To8EWMADataSupport;
        }

        protected override PID DataPID1
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder1;
        }

        protected override PID DataPID2
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder2;
        }

        protected override PID DataPID3
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder3;
        }

        protected override PID DataPID4
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder4;
        }

        protected override PID DataPID5
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder5;
        }

        protected override PID DataPID6
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder6;
        }

        protected override PID DataPID7
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder7;
        }

        protected override PID DataPID8
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder8;
        }
    }

    /// <summary>
    /// EWMA misfire data for cylinders 9 to 16; slot n is cylinder n plus 8.
    /// </summary>
    internal class MisfireCylinder9To16EWMADataConverter : Misfire8CylindersConverter
    {
        protected override PID SupportPID
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireCylinders9To16EWMADataSupport;
        }

        protected override PID DataPID1
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder9;
        }

        protected override PID DataPID2
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder10;
        }

        protected override PID DataPID3
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder11;
        }

        protected override PID DataPID4
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder12;
        }

        protected override PID DataPID5
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder13;
        }

        protected override PID DataPID6
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder14;
        }

        protected override PID DataPID7
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder15;
        }

        protected override PID DataPID8
        {
            get => WelmeBex.OBD2.Parameters.PIDs.M1_MisfireEWMADataCylinder16;
        }
    }
}
