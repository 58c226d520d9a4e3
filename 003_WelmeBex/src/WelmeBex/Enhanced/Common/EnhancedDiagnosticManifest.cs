/*
 * Holds the values read from an XML manifest: version, feature identifier, database file name and
 * relative directory, manufacturer, vehicle years and two signatures. Load parses the file with
 * XmlDocument and reads each value from the root element's child whose name is listed in XmlNodes.
 * It then fills a new instance through the property setters in one object initializer. A missing
 * element leaves its property null, and a missing VehicleYears element leaves an empty year array
 * rather than null.
 */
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

        public string Version { get => version; set => version = value; }
        public string FeatureIdentifier { get => featureIdentifier; set => featureIdentifier = value; }
        public string DatabaseFileName { get => databaseFileName; set => databaseFileName = value; }
        public string DatabaseDirectoryRelativePath { get => databaseDirectoryRelativePath; set => databaseDirectoryRelativePath = value; }
        public string Manufacturer { get => manufacturer; set => manufacturer = value; }
        public int[] VehicleYears { get => vehicleYears; set => vehicleYears = value; }
        /// <summary>
        /// The setter is private, so outside this class only Load sets the database signature.
        /// </summary>
        public string DatabaseSignature { get => databaseSignature; private set => databaseSignature = value; }
        public string Signature { get => signature; set => signature = value; }

        // Xml Nodes
        static class XmlNodes
        {
            /// <summary>
            /// Each value is its own identifier through nameof, so renaming a constant also renames
            /// the element that Load looks for in the manifest.
            /// </summary>
            internal static readonly string Manifest = nameof(Manifest);
            internal static readonly string Version = nameof(Version);
            internal static readonly string FeatureIdentifier = nameof(FeatureIdentifier);
            internal static readonly string Manufacturer = nameof(Manufacturer);
            internal static readonly string Signature = nameof(Signature);
            internal static readonly string DatabaseSignature = nameof(DatabaseSignature);
            internal static readonly string VehicleYears = nameof(VehicleYears);
            internal static readonly string Year = nameof(Year);
            internal static readonly string DatabaseFileName = nameof(DatabaseFileName);
            internal static readonly string DatabaseDirectoryRelativePath = nameof(DatabaseDirectoryRelativePath);
        };

        /// <summary>
        /// Load uses this parameterless constructor through its object initializer.
        /// </summary>
        public EnhancedDiagnosticManifest()
        { }

        /// <summary>
        /// Reads a manifest file: one Manifest element whose children hold the values, the years
        /// each in a Year element under VehicleYears.
        /// </summary>
        public static EnhancedDiagnosticManifest Load(string path)
        {
            var document = new XmlDocument();
            // Throws on a missing file or malformed XML; nothing here catches it.
            document.Load(path);
            var root = document.DocumentElement;
            // The root's indexer finds only direct child elements with that name, and the
            // null-conditional yields null for an absent element instead of throwing.
            string Read(string name) => root[name]?.InnerText;
            // GetElementsByTagName searches every descendant of VehicleYears, so nested Year
            // elements count too; for example, two Year elements holding 2019 and 2020 give [2019,
            // 2020]. int.Parse throws on a non-numeric year, and that fails the whole load.
            return new EnhancedDiagnosticManifest
            {
                Version = Read(XmlNodes.Version),
                FeatureIdentifier = Read(XmlNodes.FeatureIdentifier),
                Manufacturer = Read(XmlNodes.Manufacturer),
                Signature = Read(XmlNodes.Signature),
                DatabaseSignature = Read(XmlNodes.DatabaseSignature),
                DatabaseFileName = Read(XmlNodes.DatabaseFileName),
                DatabaseDirectoryRelativePath = Read(XmlNodes.DatabaseDirectoryRelativePath),
                VehicleYears = root[XmlNodes.VehicleYears]?.GetElementsByTagName(XmlNodes.Year).Cast<XmlNode>().Select(y => int.Parse(y.InnerText)).ToArray() ?? Array.Empty<int>()
            };
        }

        static readonly string ManifestSignaturePublicKey;
        /// <summary>
        /// The XML-DSig algorithm identifier for RSA signatures over SHA-256.
        /// </summary>
        static readonly string SHA256HashAlgorithm = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

    }
}
