namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// Describes a feature and if the licenses for that feature are available for the specified attributes
    /// </summary>
    public class LicensedFeatureAttributes
    {
        private bool isLicensed;
        private IEnhancedDiagnosticLicenseInterfaceRestriction interfaceRestriction;

        /// <summary>
        /// An indicator if is licensed; default state is false (access denied)
        /// </summary>
        public bool IsLicensed
        {
            // Defaults to false, so a feature is denied until a license sets it.
            get => isLicensed;
            set => isLicensed = value;
        }

        /// <summary>
        /// A setting for how the interface may be used with this (optional, default = Any.
        /// </summary>
        public IEnhancedDiagnosticLicenseInterfaceRestriction InterfaceRestriction
        {
            get => interfaceRestriction;
            set => interfaceRestriction = value;
        }
    }
}
