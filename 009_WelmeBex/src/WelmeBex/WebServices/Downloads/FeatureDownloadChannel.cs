/*
 * Keeps one private channel name, fetched through XmlNodeAccessor for the resource key Beta.
 */
using WelmeBex.Resources;

namespace WelmeBex.WebServices.Downloads;

public static class FeatureDownloadChannel
{
    private static readonly string Beta = XmlNodeAccessor.EncapsulateInResources("Beta");
}
