/*
 * Gives a PID whose long description is supplied by the plugin instead of by the base PID, and
 * whose short description is simply its name. Every other setting is fixed by the constructor's
 * call to the base PID.
 */
namespace WelmeBex.OBD2
{
    /// <summary>
    /// This class is used by plugin PIDs.
    /// Plugin PIDs override PIDDescriptor and
    /// use this PID class and a corresponding
    /// PIDDataConvertor.
    /// </summary>
    public class PIDPlugin : PID
    {
        #region Private fields

        /// <summary>
        /// Holds the description of the plugin.
        /// </summary>
        string NamePlugin;
        
        #endregion

        #region Public constructors

        /// <summary>
        /// Constructs a plugin PID. Do not create an instance of PIDPlugin
        /// directly. Instead create a class that overrides PIDDescriptor
        /// and which creates an instance of PIDPlugin in
        /// the PIDDescriptor.CreatePID() method.
        /// </summary>
        /// <param name="name">The name of the plugin PID.</param>
        /// <param name="description">The description of the plugin PID.</param>
        /// <param name="number">The PID number to use.</param>
        /// <param name="units">The units of the plugin PID.</param>
        /// <param name="bounds">The default bounds of the plugin PID.</param>
        public PIDPlugin(string name, string description, int number, Units units, UnitedBounds bounds)
            : base(name, number, 0, true, null, UpdatePriority.Unknown, units, bounds)
        {
            // The base constructor never receives the description, so it is kept here for
            // Description to return. By the same parameter order CustomPID uses, the base call
            // fixes zero bytes returned, bit-encoded true and no bit map.
            NamePlugin = description;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Retrieves the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return NamePlugin;
            }
        }
        public override string ShortDescription
        {
            get
            {
                // Returns the base Name, so a plugin's short label is its name while Description
                // carries the longer text.
                return Name;
            }
        }
        #endregion
    }
}
