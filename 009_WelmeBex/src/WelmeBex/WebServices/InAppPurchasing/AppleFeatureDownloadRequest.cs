/*
 * Describes a request for a purchased feature and writes it as an AppleFeatureDownloadRequest
 * element. That element holds FeatureIdentifier, ReceiptData and, when set, Application, in that
 * order. Values come in through write-only properties, and the element names are fetched through
 * XmlNodeAccessor.
 */
using System.Xml;
using WelmeBex.Resources;

namespace WelmeBex.WebServices.InAppPurchasing;

public class AppleFeatureDownloadRequest
{
    /// <summary>
    /// Application codes; Unspecified is the default and leaves the Application element out.
    /// </summary>
    public const int Unspecified = 0;
    public const int OBDFusion = 1;
    public const int IxtaVel = 2;
        
    private static class XmlNodes
    {
        internal static readonly string AppleFeatureDownloadRequest =
            XmlNodeAccessor.EncapsulateInResources("AppleFeatureDownloadRequest");
        internal static readonly string FeatureIdentifier =
            XmlNodeAccessor.EncapsulateInResources("FeatureIdentifier");
        internal static readonly string ReceiptData = XmlNodeAccessor.EncapsulateInResources("ReceiptData");
        internal static readonly string Application = XmlNodeAccessor.EncapsulateInResources("Application");
    }
        
    private int application = Unspecified;
    private string featureIdentifier;
    private string receiptData;

    public int Application
    {
        set => application = value;
    }

    public string FeatureIdentifier
    {
        set => featureIdentifier = value;
    }

    public string ReceiptData
    {
        set => receiptData = value;
    }

    internal void WriteToXml(XmlWriter writer)
    {
        writer.WriteStartElement(XmlNodes.AppleFeatureDownloadRequest);

        writer.WriteStartElement(XmlNodes.FeatureIdentifier);
        writer.WriteString(featureIdentifier);
        writer.WriteEndElement();

        writer.WriteStartElement(XmlNodes.ReceiptData);
        writer.WriteString(receiptData);
        writer.WriteEndElement();

        // Only positive codes are written, so Unspecified and any negative value leave the element
        // out.
        if (application > Unspecified)
        {
            writer.WriteStartElement(XmlNodes.Application);
            // Written as the decimal code, for example "1" for OBDFusion.
            writer.WriteString($"{application}");
            writer.WriteEndElement();
        }
            
        writer.WriteEndElement();
    }
}
