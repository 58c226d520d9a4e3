using System;
using System.Xml;

namespace WelmeBex.Enhanced.Common
{
    public class EnhancedDiagnosticManifest
    {
        string version;
        string featureIdentifier;
        string databaseFileName;
        string databaseDirectoryRelativePath;
        string manufacturer;
        int[] vehicleYears;
        string databaseSignature;
        string signature;

        public string Version { get; set; }
        public string FeatureIdentifier { get; set; }
        public string DatabaseFileName { get; set; }
        public string DatabaseDirectoryRelativePath { get; set; }
        public string Manufacturer { get; set; }
        public int[] VehicleYears { get; set; }
        /// <summary>
        /// The setter is private, so the database signature can be assigned only inside this class.
        /// It is separate from Signature, which belongs to the manifest itself.
        /// </summary>
        public string DatabaseSignature { get; private set; }
        public string Signature { get; set; }

        // Xml Nodes
        static class XmlNodes
        {
            internal static readonly string Manifest = nameof(Manifest);
            internal static readonly string Version = nameof(Version);
            internal static readonly string FeatureIdentifier = nameof(FeatureIdentifier);
            internal static readonly string Manufacturer = nameof(Manufacturer);
            internal static readonly string Signature = nameof(Signature);
            internal static readonly string DatabaseSignature = nameof(DatabaseSignature);
            internal static readonly string VehicleYears = nameof(VehicleYears);
            /// <summary>
            /// Each vehicle year sits in its own Year element inside VehicleYears.
            /// </summary>
            internal static readonly string Year = nameof(Year);
            internal static readonly string DatabaseFileName = nameof(DatabaseFileName);
            internal static readonly string DatabaseDirectoryRelativePath = nameof(DatabaseDirectoryRelativePath);
        };

        public EnhancedDiagnosticManifest()
        { }

        static readonly string ManifestSignaturePublicKey;
        /// <summary>
        /// This is the XML-DSig identifier for RSA with SHA-256. It is used with the public key
        /// below to check the manifest's signature.
        /// </summary>
        static readonly string SHA256HashAlgorithm = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

    }
}
