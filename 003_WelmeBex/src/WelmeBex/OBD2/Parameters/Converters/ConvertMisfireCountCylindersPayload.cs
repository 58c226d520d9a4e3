/*
 * Turns a reply holding eight two-byte misfire counts into results for eight cylinder PIDs, gated
 * by one support PID. The abstract base does the work through ConvertSupported. Each of the four
 * subclasses only names its support PID and its eight data PIDs: cylinders 1 to 8 or 9 to 16, for
 * current driving cycles or for 10TripEWMA counts.
 */
using System;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Resources;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Subclasses supply nothing but PIDs; the byte width, the order of slots and the raw
    /// pass-through are fixed here for all four.
    /// </summary>
    internal abstract class Misfire8CylindersConverter : ConverterWithSupportedData
    {
        protected Misfire8CylindersConverter()
            : base(17)
        {
        }

        /// <summary>
        /// Array position decides which cylinder a slot belongs to: slot 0 goes to DataPID1, slot 7
        /// to DataPID8. Reordering the properties would swap cylinders.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // Eight cylinders of two-byte misfire counts.
            PID[] pids = [this.DataPID1, this.DataPID2, this.DataPID3, this.DataPID4, this.DataPID5, this.DataPID6, this.DataPID7, this.DataPID8];
            // The value function returns the raw count unchanged, so a count of 42 is reported as
            // 42 with no scale or offset. The index i is not used.
            return this.ConvertSupported(bytes, timeStamp, options, this.SupportPID, pids, 2, (i, raw) => raw);
        }


        /// <summary>
        /// The PID whose result tells which of the eight data PIDs the reply actually carries.
        /// </summary>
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
    /// Current driving cycle counts for cylinders 1 to 8.
    /// </summary>
    internal class MisfireCylinder1To8CurrentDataConverter : Misfire8CylindersConverter
    {
        protected override PID SupportPID
        {
            get => PID.SAE.MisfireCylinder1To8CurrentDataSupported;
        }

        /// <summary>
        /// Each DataPIDn maps to cylinder n here; the 9-to-16 classes below shift that by eight.
        /// </summary>
        protected override PID DataPID1
        {
            get => PID.SAE.MisfireCylinder1CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID2
        {
            get => PID.SAE.MisfireCylinder2CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID3
        {
            get => PID.SAE.MisfireCylinder3CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID4
        {
            get => PID.SAE.MisfireCylinder4CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID5
        {
            get => PID.SAE.MisfireCylinder5CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID6
        {
            get => PID.SAE.MisfireCylinder6CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID7
        {
            get => PID.SAE.MisfireCylinder7CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID8
        {
            get => PID.SAE.MisfireCylinder8CountsLastCurrentDrivingCycles;
        }
    }

    /// <summary>
    /// Current driving cycle counts for cylinders 9 to 16; DataPID1 is cylinder 9.
    /// </summary>
    internal class MisfireCylinder9To16CurrentDataConverter : Misfire8CylindersConverter
    {
        protected override PID SupportPID
        {
            get => PID.SAE.MisfireCylinder9To16CurrentDataSupported;
        }

        protected override PID DataPID1
        {
            get => PID.SAE.MisfireCylinder9CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID2
        {
            get => PID.SAE.MisfireCylinder10CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID3
        {
            get => PID.SAE.MisfireCylinder11CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID4
        {
            get => PID.SAE.MisfireCylinder12CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID5
        {
            get => PID.SAE.MisfireCylinder13CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID6
        {
            get => PID.SAE.MisfireCylinder14CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID7
        {
            get => PID.SAE.MisfireCylinder15CountsLastCurrentDrivingCycles;
        }

        protected override PID DataPID8
        {
            get => PID.SAE.MisfireCylinder16CountsLastCurrentDrivingCycles;
        }
    }

    /// <summary>
    /// 10TripEWMA counts for cylinders 1 to 8, with the same slot order as the current-data class.
    /// </summary>
    internal class MisfireCylinder1To8EWMADataConverter : Misfire8CylindersConverter
    {
        protected override PID SupportPID
        {
            get => PID.SAE.MisfireCylinder1To8EWMADataSupported;
        }

        protected override PID DataPID1
        {
            get => PID.SAE.MisfireCylinder1Counts10TripEWMA;
        }

        protected override PID DataPID2
        {
            get => PID.SAE.MisfireCylinder2Counts10TripEWMA;
        }

        protected override PID DataPID3
        {
            get => PID.SAE.MisfireCylinder3Counts10TripEWMA;
        }

        protected override PID DataPID4
        {
            get => PID.SAE.MisfireCylinder4Counts10TripEWMA;
        }

        protected override PID DataPID5
        {
            get => PID.SAE.MisfireCylinder5Counts10TripEWMA;
        }

        protected override PID DataPID6
        {
            get => PID.SAE.MisfireCylinder6Counts10TripEWMA;
        }

        protected override PID DataPID7
        {
            get => PID.SAE.MisfireCylinder7Counts10TripEWMA;
        }

        protected override PID DataPID8
        {
            get => PID.SAE.MisfireCylinder8Counts10TripEWMA;
        }
    }

    /// <summary>
    /// 10TripEWMA counts for cylinders 9 to 16; DataPID8 is cylinder 16.
    /// </summary>
    internal class MisfireCylinder9To16EWMADataConverter : Misfire8CylindersConverter
    {
        protected override PID SupportPID
        {
            get => PID.SAE.MisfireCylinder9To16EWMADataSupported;
        }

        protected override PID DataPID1
        {
            get => PID.SAE.MisfireCylinder9Counts10TripEWMA;
        }

        protected override PID DataPID2
        {
            get => PID.SAE.MisfireCylinder10Counts10TripEWMA;
        }

        protected override PID DataPID3
        {
            get => PID.SAE.MisfireCylinder11Counts10TripEWMA;
        }

        protected override PID DataPID4
        {
            get => PID.SAE.MisfireCylinder12Counts10TripEWMA;
        }

        protected override PID DataPID5
        {
            get => PID.SAE.MisfireCylinder13Counts10TripEWMA;
        }

        protected override PID DataPID6
        {
            get => PID.SAE.MisfireCylinder14Counts10TripEWMA;
        }

        protected override PID DataPID7
        {
            get => PID.SAE.MisfireCylinder15Counts10TripEWMA;
        }

        protected override PID DataPID8
        {
            get => PID.SAE.MisfireCylinder16Counts10TripEWMA;
        }
    }
}
