/*
 * Holds a list of FeatureVersion entries that starts empty and is replaced whole by the write-only
 * Versions setter; XmlNodes keeps the element names FeatureVersions and Versions.
 */
using System.Reflection;
using WelmeBex.Resources;

namespace WelmeBex.WebServices.Downloads;


[Obfuscation(ApplyToMembers = true, Exclude = false)]
public class FeatureVersions
{
    private static class XmlNodes
    {
        internal static readonly string FeatureVersions = XmlNodeAccessor.EncapsulateInResources("FeatureVersions");
        internal static readonly string Versions = XmlNodeAccessor.EncapsulateInResources("Versions");
    }

    private List<FeatureVersion> versions = new();
    
    public List<FeatureVersion> Versions
    {
        set => versions = value;
    }
}
