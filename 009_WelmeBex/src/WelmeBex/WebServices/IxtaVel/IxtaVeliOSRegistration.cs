/*
 * Extends IxtaVelRegistration with iOS build details. PlatformName and ClassName both return the
 * iOS name fetched from resources, and serialization appends a Build element after the base
 * class's output.
 */
using System.Xml;
using WelmeBex.Resources;

namespace WelmeBex.WebServices.IxtaVel;

public class IxtaVeliOSRegistration : IxtaVelRegistration
{
    private static class XmlNodes
    {
        internal static readonly string IxtaVeliOSRegistration =
            XmlNodeAccessor.EncapsulateInResources("IxtaVeliOSRegistration");
        internal static readonly string Build = XmlNodeAccessor.EncapsulateInResources("Build");
    }
        
    private static readonly string Platform = XmlNodeAccessor.EncapsulateInResources("iOS");
    private iOSBuildInformation build;
        
    public override string PlatformName => Platform;
    protected override string ClassName => Platform;

    public iOSBuildInformation Build
    {
        set => build = value;
    }

    protected override void WriteToXml(XmlWriter writer)
    {
        base.WriteToXml(writer);
        writer.WriteStartElement(XmlNodes.Build);
        // Build must be set first, because a null build throws here; its fields become child
        // elements of Build.
        build.WriteToXml(writer);
        writer.WriteEndElement();
    }
}
