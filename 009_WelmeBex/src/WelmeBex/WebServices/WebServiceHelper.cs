using System.Net.Http;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace WelmeBex.WebServices
{
    /// <summary>
    /// Helper shared by the web service clients; it holds only one static settings object for XML
    /// writers.
    /// </summary>
    public static class WebServiceHelper
    {
        private static XmlWriterSettings XmlWriterSettings { get; }
    }
}
