/*
 * Settings for a Bluetooth broadcast name: a checked name, plus flags and digit counts for adding
 * serial number digits and Bluetooth address digits. Only Name is checked; the other properties
 * store whatever value they are given, including negative digit counts.
 */
using System;

namespace WelmeBex.OBD2.IxtaVel
{
    public class IxtaVelBluetoothBroadcastNameSettings
    {
        #region Constructors

        #endregion

        #region Public Methods

        public string Name
        {
            get { return name; }
            set
            {
                // A null value skips all checks and is stored, which clears the name.
                if (value != null)
                {
                    // Length is checked first, so 26 valid characters still throw. The limit of 25
                    // is included, so 25 characters pass.
                    if (value.Length > 25)
                    {
                        throw new ArgumentOutOfRangeException("Name", "Name length must not exceed 25 characters");
                    }
                    for (int i = 0; i < value.Length; i++)
                    {
                        // Only ASCII letters, digits, hyphens and underscores pass. A space, a dot
                        // or an accented letter throws on the first one found. An empty string
                        // passes both checks.
                        if (((value[i] != '-') && (value[i] != '_')) && !(((value[i] >= '0') && (value[i] <= '9')) || ((value[i] >= 'A') && (value[i] <= 'Z')) || ((value[i] >= 'a') && (value[i] <= 'z'))))
                        {
                            throw new ArgumentOutOfRangeException("Name", "Name must consist of only letters, numbers, hyphens or underscores");
                        }
                    }
                }
                // This line runs only for null or for a value that passed every check, so a
                // rejected value leaves the earlier name in place.
                this.name = value;
            }
        }
        private string name;

        public bool IncludeSerialNumber
        {
            get { return includeSerialNumber; }
            set { includeSerialNumber = value; }
        }
        private bool includeSerialNumber;

        public int NumberOfSerialNumberDigits
        {
            get { return numberOfSerialNumberDigits; }
            set { numberOfSerialNumberDigits = value; }
        }
        private int numberOfSerialNumberDigits;

        public bool IncludeBluetoothAddress
        {
            get { return includeBluetoothAddress; }
            set { includeBluetoothAddress = value; }
        }
        private bool includeBluetoothAddress;

        public int NumberOfBluetoothAddressDigits
        {
            get { return numberOfBluetoothAddressDigits; }
            set { numberOfBluetoothAddressDigits = value; }
        }
        private int numberOfBluetoothAddressDigits;
        #endregion

        #region Operators 
        #endregion
    }
}
