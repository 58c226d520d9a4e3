/*
 * Holds one feature's identifier and version string through write-only properties; XmlNodes keeps
 * the two element names, FeatureIdentifier and Version, fetched through XmlNodeAccessor.
 */
using System.Reflection;
using WelmeBex.Resources;

namespace WelmeBex.WebServices.Downloads;

[Obfuscation(ApplyToMembers = true, Exclude = false)]
public class FeatureVersion
{
    private static class XmlNodes
    {
        internal static readonly string FeatureIdentifier = XmlNodeAccessor.EncapsulateInResources("FeatureIdentifier");
        internal static readonly string Version = XmlNodeAccessor.EncapsulateInResources("Version");
    }

    private string featureIdentifier;
    private string version;

    public string FeatureIdentifier
    {
        set => featureIdentifier = value;
    }

    public string Version
    {
        set => version = value;
    }
}
