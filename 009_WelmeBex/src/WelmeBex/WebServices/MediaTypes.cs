/*
 * Media type strings; Xml labels the XML request bodies built by HttpClientExtensions.
 */
namespace WelmeBex.WebServices;

public static class MediaTypes
{
    public const string Json = "application/json";
    public const string Xml = "application/xml";
    public const string Text = "text/plain";
}
