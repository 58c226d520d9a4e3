/*
 * Base class for XML requests, plus the sender that PUTs them. ToXml passes WriteXml to
 * Signer.BuildXml, which starts the document. WriteXml writes the subclass's content element, then
 * seven fixed child elements from the common properties, then whatever the subclass adds in
 * WriteExtra. RequestSender.SendAsync targets the base address plus the subclass's RootName, sends
 * that XML as the body, and reports success only for status 200.
 */
using App.Signing;
using Catalog;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace App.Messages
{
    /// <summary>
    /// Base Param Class
    /// </summary>
    public abstract class XmlRequestBase
    {
        /// <summary>
        /// Name appended to the service address
        /// </summary>
        public abstract string RootName { get; }

        /// <summary>
        /// Element that encloses the request
        /// </summary>
        protected abstract string ContentElementName { get; }
        /// <summary>
        /// Serialize As xml
        /// </summary>
        /// <param name="writer">XMl</param>
        protected abstract void WriteExtra(System.Xml.XmlWriter writer);

        private string header;
        private string id;
        private string type;
        private string date;
        private string signature;
        private string reference;
        private string note;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public XmlRequestBase()
        {
        }

        /// <inheritdoc />
        public XmlRequestBase(string id, string type, string date, string signature, string reference, string note)
        {
            // Header is not a parameter here, so it stays null until it is assigned separately.
            this.Id = id;
            this.Type = type;
            this.Date = date;
            this.Signature = signature;
            this.Reference = reference;
            this.Note = note;
        }

        /// <summary>
        /// Header here is a string. SignedRequest hides it with an AuthInfo property of the same
        /// name, but WriteXml reads only this string.
        /// </summary>
        public string Header { get => header; set => header = value; }
        public string Id { get => id; set => id = value; }
        public string Type { get => type; set => type = value; }
        public string Date { get => date; set => date = value; }
        public string Signature { get => signature; set => signature = value; }
        public string Reference { get => reference; set => reference = value; }
        public string Note { get => note; set => note = value; }

        /// <summary>
        /// Create XML string
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            // The returned string is the whole document from Signer.BuildXml, with the XML
            // declaration written before the content element.
            return Signer.BuildXml(WriteXml);
        }

        /// <summary>
        /// Create XML
        /// </summary>
        /// <param name="writer"></param>
        private void WriteXml(System.Xml.XmlWriter writer)
        {
            // Each child element is started and ended whatever its property holds, always in this
            // order and before the subclass's extra content. The outer element closes only after
            // WriteExtra returns.
            writer.WriteStartElement(this.ContentElementName);

            writer.WriteStartElement(ElementNames.HeaderElement);
            writer.WriteString(this.Header);
            writer.WriteEndElement();

            writer.WriteStartElement(ElementNames.IdElement);
            writer.WriteString(this.Id);
            writer.WriteEndElement();

            writer.WriteStartElement(ElementNames.TypeElement);
            writer.WriteString(this.Type);
            writer.WriteEndElement();

            writer.WriteStartElement(ElementNames.DateElement);
            writer.WriteString(this.Date);
            writer.WriteEndElement();

            writer.WriteStartElement(ElementNames.SignatureElement);
            writer.WriteString(this.Signature);
            writer.WriteEndElement();

            writer.WriteStartElement(ElementNames.ReferenceElement);
            writer.WriteString(this.Reference);
            writer.WriteEndElement();

            writer.WriteStartElement(ElementNames.NoteElement);
            writer.WriteString(this.Note);
            writer.WriteEndElement();

            this.WriteExtra(writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Names of the seven common child elements. Id shares its StringTable entry with the token
        /// element in AuthInfo.
        /// </summary>
        private static class ElementNames
        {
            internal static readonly string HeaderElement = (string)StringTable.DecodeTextAt1248Len28();
            internal static readonly string IdElement = (string)StringTable.DecodeTextAt208Len20();
            internal static readonly string TypeElement = (string)StringTable.DecodeTextAt938Len12();
            internal static readonly string DateElement = (string)StringTable.DecodeTextAt760Len20();
            internal static readonly string SignatureElement = (string)StringTable.DecodeTextAt1276Len20();
            internal static readonly string ReferenceElement = (string)StringTable.DecodeTextAt0Len24();
            internal static readonly string NoteElement = (string)StringTable.DecodeTextAt448Len26();
        }
    }

    /// <summary>
    /// Sends requests to the service
    /// </summary>
    public static class RequestSender
    {
        private static readonly string BaseAddress = (string)StringTable.DecodeTextAt104Len104();
        /// <summary>
        /// Uses the same StringTable entry as the media type in FileDownloader.SetJsonContent.
        /// </summary>
        private static readonly string MediaType = (string)StringTable.DecodeTextAt694Len30();

        /// <summary>
        /// Send request
        /// </summary>
        /// <param name="message"></param>
        /// <param name="client"></param>
        /// <returns></returns>
        public static async Task<bool> SendAsync(XmlRequestBase message, HttpClient client)
        {
            // The URL is exactly BaseAddress followed by RootName, with nothing inserted between
            // them.
            using (var request = new HttpRequestMessage(HttpMethod.Put, RequestSender.BaseAddress + message.RootName))
            {
                var str = message.ToXml();
                request.Content = new StringContent(str, System.Text.Encoding.UTF8, MediaType);

                // Transport failures propagate as exceptions, but an error status does not throw;
                // it only leads to false.
                using (var response = await client.SendAsync(request))
                {
                    // Only 200 counts as success, so 201 or 204 also return false.
                    return response.StatusCode == System.Net.HttpStatusCode.OK;
                }
            }
        }
    }
}
