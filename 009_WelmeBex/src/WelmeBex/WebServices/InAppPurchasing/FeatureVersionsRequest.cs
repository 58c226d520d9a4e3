/*
 * Parses an XML list of features into identifier and version pairs. FeatureVersions.FromXml loads
 * the text, goes from the FeatureVersions root to its Versions child, and passes each child
 * element to FeatureVersion.FromXml, which reads the FeatureIdentifier and Version texts. Missing
 * nodes give null values instead of errors, and a missing root or Versions element gives an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace WelmeBex.WebServices.InAppPurchasing
{
    [Obfuscation( ApplyToMembers = true, Exclude = false )]
    public class FeatureVersion
    {
        private static class XmlNodes
        {
            internal static readonly string FeatureVersion = "FeatureVersion";
            internal static readonly string FeatureIdentifier = "FeatureIdentifier";
            internal static readonly string Version = "Version";
        }

        private string          m_featureIdentifier;
        private string          m_version;

        public string FeatureIdentifier { get; set; }
        public string Version { get; set; }

        /// <summary>
        /// A child element that is absent leaves its property null, while one that is present but
        /// empty gives an empty string.
        /// </summary>
        internal static FeatureVersion FromXml(XmlNode node) => new FeatureVersion
        {
            FeatureIdentifier = node[XmlNodes.FeatureIdentifier]?.InnerText,
            Version = node[XmlNodes.Version]?.InnerText
        };
    }

    [Obfuscation( ApplyToMembers = true, Exclude = false )]
    public class FeatureVersions
    {
        private static class XmlNodes
        {
            internal static readonly string FeatureVersions = "FeatureVersions";
            internal static readonly string Versions = "Versions";
        }

        private List<FeatureVersion>    m_versions;

        public List<FeatureVersion> Versions { get; set; }

        public static FeatureVersions FromXml(string xml)
        {
            var document = new XmlDocument();
            // LoadXml throws XmlException on malformed text, so a bad document fails here before
            // any version is read.
            document.LoadXml(xml);
            XmlNode versions = document[XmlNodes.FeatureVersions]?[XmlNodes.Versions];
            // Only element children are read, so whitespace, comments and text between them are
            // skipped, and each element becomes one entry whatever its name.
            return new FeatureVersions
            {
                Versions = versions?.ChildNodes.OfType<XmlElement>().Select(FeatureVersion.FromXml).ToList() ?? new List<FeatureVersion>()
            };
        }
    }
}
