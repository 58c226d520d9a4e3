/*
 * Identifies a vehicle by its VIN, fingerprint, PID fingerprint and legacy fingerprint, none of
 * which change after construction. It also carries a flag, settable within the assembly, that
 * records whether reading the VIN was attempted.
 */
using WelmeBex.OBD2.Logging;
using WelmeBex.Resources;

namespace WelmeBex.OBD2
{
    public class VehicleIdentifier
    {
        #region Constructors

        private readonly string vin;
        private readonly string fingerprint;
        private readonly string pidFingerprint;
        private readonly VehicleFingerprintLegacy legacyFingerprint;
        private bool didNotAttemptReadingVin;
        #endregion

        #region Public Properties

        public string Vin => vin;

        public string Fingerprint => fingerprint;

        public string PidFingerprint => pidFingerprint;

        public VehicleFingerprintLegacy Legacy => legacyFingerprint;

        /// <summary>
        /// This is the only member that can change after construction, and only code in the
        /// assembly can set it.
        /// </summary>
        public bool DidNotAttemptReadingVin
        {
            get { return didNotAttemptReadingVin; }
            internal set { didNotAttemptReadingVin = value; }
        }

        #endregion

        #region Operators

        #endregion
    }
}
