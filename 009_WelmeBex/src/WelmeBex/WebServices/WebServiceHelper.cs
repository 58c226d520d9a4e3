/*
 * Runs a writer callback against an in-memory XML writer and returns the text it produced, without
 * an XML declaration.
 */
using System.Net.Http;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace WelmeBex.WebServices
{
    public static class WebServiceHelper
    {
        private static XmlWriterSettings XmlWriterSettings { get; } = new XmlWriterSettings { OmitXmlDeclaration = true };

        /// <summary>
        /// The XML text that the given writer action writes.
        /// </summary>
        internal static string WriteXml(Action<XmlWriter> write)
        {
            var text = new System.IO.StringWriter();
            // The writer is disposed before the text is read, which flushes its buffered output.
            // Reading inside the using block could miss the last elements.
            using (XmlWriter writer = XmlWriter.Create(text, XmlWriterSettings))
            {
                write(writer);
            }
            return text.ToString();
        }
    }
}
