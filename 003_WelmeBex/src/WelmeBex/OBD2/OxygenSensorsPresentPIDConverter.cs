/*
 * Describes which oxygen sensors a vehicle reports, in two layouts. One layout has four sensors in
 * each of two banks, the other two sensors in each of four banks. The base class builds
 * ValueDescription from two lists that each subclass supplies: the locations present and all
 * locations in column order. When no location is present, it returns a fixed string. Otherwise it
 * returns one comma-separated flag per location, 1 for present and 0 for absent.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace WelmeBex.OBD2
{
    public abstract class OxygenSensorsPresentBasePIDResponse : PIDResponse
    {
        internal OxygenSensorsPresentBasePIDResponse(PID pid, DateTime timeStamp, double numericValue) : base(pid, timeStamp, numericValue) { }

        public override string ValueDescription
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();
                List<OxygenSensorLocation> availableSensorLocations = GetAvailableSensorLocations();
                // Checked first, so an empty list gives the fixed message instead of a row of
                // zeros.
                if (availableSensorLocations.Count == 0)
                    return Strings.NoneOfTheOxygenSensorsArePresent;
                var allPossibleLocations = GetAllSensorLocations();
                // In the four-per-bank layout, with Sensor1Bank1 and Sensor2Bank2 present, the
                // loop yields "1, 0, 0, 0, 0, 1, 0, 0".
                foreach (var sensorLocation in allPossibleLocations)
                {
                    if (availableSensorLocations.Contains(sensorLocation))
                        stringBuilder.Append("1");
                    else
                        stringBuilder.Append("0");
                    // Compares each entry with the value of the last entry, so no separator
                    // follows the final flag. This works because each location appears only once
                    // in the list.
                    if (sensorLocation != allPossibleLocations[allPossibleLocations.Count - 1])
                        stringBuilder.Append(", ");
                }
                return stringBuilder.ToString();
            }
        }
        public override bool HasValueDecsription { get { return true; } }

        /// <summary>
        /// The order of this list doesn't matter to ValueDescription, because the list is only
        /// searched with Contains.
        /// </summary>
        public abstract List<OxygenSensorLocation> GetAvailableSensorLocations();
        /// <summary>
        /// This list sets both the number and the order of the flags in the description.
        /// </summary>
        public abstract List<OxygenSensorLocation> GetAllSensorLocations();
    }
    /// <summary>
    /// Numbered 1 to 12, with no member for 0. The first eight cover four sensors in each of banks
    /// 1 and 2, and the last four cover two sensors in each of banks 3 and 4.
    /// </summary>
    public enum OxygenSensorLocation
    {
        Sensor1Bank1 =1,
        Sensor2Bank1 = 2,
        Sensor3Bank1 = 3,
        Sensor4Bank1 = 4,
        Sensor1Bank2 = 5,
        Sensor2Bank2 = 6,
        Sensor3Bank2 = 7,
        Sensor4Bank2 = 8,
        Sensor1Bank3 = 9,
        Sensor2Bank3 = 10,
        Sensor1Bank4 = 11,
        Sensor2Bank4 = 12,
    }
    /// <summary>
    /// Layout with four sensors in each of two banks.
    /// </summary>
    public class OxygenSensorsPresentPIDResponse : OxygenSensorsPresentBasePIDResponse
    {
        private OxygenSensorBankAvailability bank1;
        private OxygenSensorBankAvailability bank2;
        internal OxygenSensorsPresentPIDResponse(PID pid, DateTime timeStamp, double numericValue) : base(pid, timeStamp, numericValue) { }
        public OxygenSensorBankAvailability Bank1 {
            get { return bank1; }
        }
        public OxygenSensorBankAvailability Bank2 {
            get { return bank2;}
        }

        /// <summary>
        /// Walks bank 1 and then bank 2, sensors 1 to 4, so the result follows the same order as
        /// GetAllSensorLocations.
        /// </summary>
        public override List<OxygenSensorLocation> GetAvailableSensorLocations()
        {
            List<OxygenSensorLocation> availableSensors = new List<OxygenSensorLocation>();
            if (Bank1.Sensor1)
                availableSensors.Add(OxygenSensorLocation.Sensor1Bank1);
            if (Bank1.Sensor2)
                availableSensors.Add(OxygenSensorLocation.Sensor2Bank1);
            if (Bank1.Sensor3)
                availableSensors.Add(OxygenSensorLocation.Sensor3Bank1);
            if (Bank1.Sensor4)
                availableSensors.Add(OxygenSensorLocation.Sensor4Bank1);
            if (Bank2.Sensor1)
                availableSensors.Add(OxygenSensorLocation.Sensor1Bank2);
            if (Bank2.Sensor2)
                availableSensors.Add(OxygenSensorLocation.Sensor2Bank2);
            if (Bank2.Sensor3)
                availableSensors.Add(OxygenSensorLocation.Sensor3Bank2);
            if (Bank2.Sensor4)
                availableSensors.Add(OxygenSensorLocation.Sensor4Bank2);
            return availableSensors;
        }

        /// <summary>
        /// Builds a new list on each call, with eight entries and none from banks 3 or 4.
        /// </summary>
        public override List<OxygenSensorLocation> GetAllSensorLocations()
        {
            return new List<OxygenSensorLocation>
            {
                OxygenSensorLocation.Sensor1Bank1,
                OxygenSensorLocation.Sensor2Bank1,
                OxygenSensorLocation.Sensor3Bank1,
                OxygenSensorLocation.Sensor4Bank1,
                OxygenSensorLocation.Sensor1Bank2,
                OxygenSensorLocation.Sensor2Bank2,
                OxygenSensorLocation.Sensor3Bank2,
                OxygenSensorLocation.Sensor4Bank2,
            };
        }
    }
    /// <summary>
    /// Layout with two sensors in each of four banks. Bank 2 uses the same Sensor1Bank2 and
    /// Sensor2Bank2 members as the other layout.
    /// </summary>
    public class OxygenSensorsPresentPIDResponse2 : OxygenSensorsPresentBasePIDResponse
    {
        private OxygenSensorBankAvailability2 bank1;
        private OxygenSensorBankAvailability2 bank2;
        private OxygenSensorBankAvailability2 bank3;
        private OxygenSensorBankAvailability2 bank4;
        internal OxygenSensorsPresentPIDResponse2(PID pid, DateTime timeStamp, double numericValue) : base(pid, timeStamp, numericValue) { }
        public OxygenSensorBankAvailability2 Bank1 {
            get { return bank1; }
        }
        public OxygenSensorBankAvailability2 Bank2 {
            get { return bank2; }
        }
        public OxygenSensorBankAvailability2 Bank3 {
            get { return bank3; }
        }
        public OxygenSensorBankAvailability2 Bank4 {
            get { return bank4; }
        }

        /// <summary>
        /// Checks banks 1 to 4 in turn, sensor 1 before sensor 2, so the order matches
        /// GetAllSensorLocations.
        /// </summary>
        public override List<OxygenSensorLocation> GetAvailableSensorLocations() {
            List<OxygenSensorLocation> availableSensors = new List<OxygenSensorLocation>();
            if (Bank1.Sensor1)
                availableSensors.Add(OxygenSensorLocation.Sensor1Bank1);
            if (Bank1.Sensor2)
                availableSensors.Add(OxygenSensorLocation.Sensor2Bank1);
            if (Bank2.Sensor1)
                availableSensors.Add(OxygenSensorLocation.Sensor1Bank2);
            if (Bank2.Sensor2)
                availableSensors.Add(OxygenSensorLocation.Sensor2Bank2);
            if (Bank3.Sensor1)
                availableSensors.Add(OxygenSensorLocation.Sensor1Bank3);
            if (Bank3.Sensor2)
                availableSensors.Add(OxygenSensorLocation.Sensor2Bank3);
            if (Bank4.Sensor1)
                availableSensors.Add(OxygenSensorLocation.Sensor1Bank4);
            if (Bank4.Sensor2)
                availableSensors.Add(OxygenSensorLocation.Sensor2Bank4);
            return availableSensors;
        }

        /// <summary>
        /// Contains no Sensor3 or Sensor4 location.
        /// </summary>
        public override List<OxygenSensorLocation> GetAllSensorLocations() {
            return new List<OxygenSensorLocation>
            {
                OxygenSensorLocation.Sensor1Bank1,
                OxygenSensorLocation.Sensor2Bank1,
                OxygenSensorLocation.Sensor1Bank2,
                OxygenSensorLocation.Sensor2Bank2,
                OxygenSensorLocation.Sensor1Bank3,
                OxygenSensorLocation.Sensor2Bank3,
                OxygenSensorLocation.Sensor1Bank4,
                OxygenSensorLocation.Sensor2Bank4,
            };
        }
    }

    /// <summary>
    /// Four presence flags for one bank. They are fixed at construction, since no setters exist.
    /// </summary>
    public class OxygenSensorBankAvailability
    {
        private bool sensor1;
        private bool sensor2;
        private bool sensor3;
        private bool sensor4;

        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create an instance.
        /// </summary>
        internal OxygenSensorBankAvailability(bool sensor1, bool sensor2, bool sensor3, bool sensor4)
        {
            this.sensor1 = sensor1;
            this.sensor2 = sensor2;
            this.sensor3 = sensor3;
            this.sensor4 = sensor4;
        }

        public bool Sensor1 { get { return sensor1; } }
        public bool Sensor2 { get { return sensor2; } }
        public bool Sensor3 { get { return sensor3; } }
        public bool Sensor4 { get { return sensor4; } }
    }

    /// <summary>
    /// Two presence flags for one bank, fixed at construction.
    /// </summary>
    public class OxygenSensorBankAvailability2
    {
        private bool sensor1;
        private bool sensor2;

        internal OxygenSensorBankAvailability2(bool sensor1, bool sensor2)
        {
            this.sensor1 = sensor1;
            this.sensor2 = sensor2;
        }

        public bool Sensor1 { get { return sensor1; } }
        public bool Sensor2 { get { return sensor2; } }
    }
}
