/*
 * Declares the names used by an enhanced diagnostic manifest: the Keys enum lists each item
 * (manifest, version, feature, manufacturer, signatures, vehicle years, database file and
 * directory), and each key has a static read-only string field and an entry in the Names
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace WelmeBex.Enhanced.Common
{
    public static class EnhancedDiagnosticManifestXmlAttributes
    {
        [Obfuscation(Exclude = false)]
        public enum Keys
        {
            Manifest,
            Version,
            FeatureIdentifier,
            Manufacturer,
            Signature,
            DatabaseSignature,
            VehicleYears,
            Year,
            DatabaseFileName,
            DatabaseDirectoryRelativePath
        }

        internal static readonly string Manifest;
        internal static readonly string Version;
        internal static readonly string FeatureIdentifier;
        internal static readonly string Manufacturer;
        internal static readonly string Signature;
        internal static readonly string DatabaseSignature;
        internal static readonly string VehicleYears;
        internal static readonly string Year;
        internal static readonly string DatabaseFileName;
        internal static readonly string DatabaseDirectoryRelativePath;

        /// <summary>
        /// Maps each Keys member to its string, so code can look up a name from an enum value
        /// instead of naming one of the fields above.
        /// </summary>
        internal static readonly Dictionary<Keys, string> Names;
    }
}
