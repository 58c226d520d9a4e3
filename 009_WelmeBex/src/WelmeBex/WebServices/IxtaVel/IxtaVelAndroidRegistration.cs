/*
 * Android form of the device registration. It reports the platform name Android and its own
 * element name, and it writes the common fields followed by a Build element.
 */
namespace WelmeBex.WebServices.IxtaVel
{
    public class IxtaVelAndroidRegistration : IxtaVelRegistration
    {
        private static readonly string Platform = "Android";

        private static class XmlNodes
        {
            internal static readonly string IxtaVelAndroidRegistration = "IxtaVelAndroidRegistration";
            internal static readonly string Build = "Build";
        }

        private AndroidBuildInformation m_build;

        public override string PlatformName { get => IxtaVelAndroidRegistration.Platform; }
        protected override string ClassName { get => IxtaVelAndroidRegistration.XmlNodes.IxtaVelAndroidRegistration; }

        public AndroidBuildInformation Build { get; set; }

        protected override void WriteToXml( System.Xml.XmlWriter writer )
        {
            // Base fields are written first, so Build always comes after DeviceSummary. Build must
            // be set before this call, or it throws NullReferenceException.
            base.WriteToXml( writer );
            writer.WriteStartElement( XmlNodes.Build );
            Build.WriteToXml( writer );
            writer.WriteEndElement();
        }
    }
}
