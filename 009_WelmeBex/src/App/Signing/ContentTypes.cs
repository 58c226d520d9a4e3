/*
 * Holds the MIME type strings for JSON, XML and plain text as compile-time constants.
 */
namespace App.Signing
{
    public static class ContentTypes
    {
        public const string JsonMimeType = "application/json";
        public const string XmlMimeType = "application/xml";
        public const string TextMimeType = "text/plain";
    }

}
