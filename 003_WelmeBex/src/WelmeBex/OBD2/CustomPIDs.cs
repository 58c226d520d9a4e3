/*
 * Holds the fixed set of extra readings that are not standard PIDs, currently only the scan tool
 * input voltage, as read-only instance fields. The constructor gathers them into an array that All
 * exposes. The two static Locate methods map either a number and sub-response pair or a name to
 * the matching field, and return null when nothing matches. A new extended reading has to be added
 * to the fields, to the constructor array and to both switches.
 */
using WelmeBex.OBD2.Properties;

namespace WelmeBex.OBD2
{
    public class CustomPIDs
    {
        #region Member Variables

        #region Extended PIDs

        /// <summary>
        /// Bounded from 0 to 24 in the short volts unit, with a medium-high update priority.
        /// </summary>
        public readonly CustomPID ScantoolInputVoltage = new CustomPID("ScantoolInputVoltage",
                    0,
                    0,
                    true,
                    new GetAngleEmpirical(1),
                    UpdatePriority.MediumHigh,
                    new Units(Properties.Units.ResourcesUnits.VoltsShort),
                    new UnitedBounds(new Bounds(0, 24)));

        #endregion

        private CustomPID[] allPIDs;

        #endregion Member Variables

        #region Constructors

        internal CustomPIDs()
        {
            // Field initializers run before the constructor body, so ScantoolInputVoltage is
            // already set when it is stored here.
            allPIDs = new[] { ScantoolInputVoltage };
        }

        #endregion Constructors

        #region Methods

        public static CustomPID Locate(CustomPIDs instance, int number, int subResponse)
        {
            // For example, number 0 with subResponse 0 gives hash 0, which selects
            // ScantoolInputVoltage, while number 5 with subResponse 1 gives 32772.
            int hash = number + subResponse * 32767;

            switch (hash)
            {
                #region Modified Extended PIDs

                case 0: return instance.ScantoolInputVoltage;

                    #endregion

                default: return null;
            }
        }

        public static CustomPID Locate(CustomPIDs instance, string name)
        {
            switch (name)
            {
                #region Modified Extended PIDs

                // The string switch matches the exact, case-sensitive name.
                case "ScantoolInputVoltage": return instance.ScantoolInputVoltage;

                    #endregion

                default: return null;
            }
        }

        #endregion Methods

        #region Properties

        public CustomPID[] All
        {
            // Returns the internal array itself, so changing an element changes this instance's
            // list.
            get { return allPIDs; }
        }

        #endregion Properties
    }
}
