/*
 * Holds a vehicle's identification string with a flag telling whether it is a VIN or a CIN. Both
 * are fixed at construction because the setters are private.
 */
namespace WelmeBex.OBD2
{
    /// <summary>
    /// Provides VIN/CIN information about a vehicle.
    /// </summary>
    public class VehicleFingerPrint
    {

        #region ctors

        /// <summary>
        /// Constructs a VehicleFingerPrint object.
        /// </summary>
        /// <param name="value">The VIN or CIN.</param>
        /// <param name="isVin">True if it is a VIN, false if a CIN.</param>
        public VehicleFingerPrint(string value, bool isVin)
        {
            // No check is made here, so a null or empty value is stored as given.
            Value = value;
            IsVin = isVin;
        }

        #endregion ctors

        #region public properties

        /// <summary>
        /// The VIN or CIN.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// True if it is a VIN, false if a CIN.
        /// </summary>
        public bool IsVin { get; private set; }

        #endregion public properties

    }
}
