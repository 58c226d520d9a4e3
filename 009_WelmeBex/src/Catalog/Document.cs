/*
 * Groups one Header, one Vehicle and a list of Owner records and turns them into text. ToXmlString
 * passes WriteDocument to Signer.BuildXml, which supplies the XmlWriter. WriteDocument then opens
 * a root element and nests the header, the vehicle and each owner inside it, leaving each part's
 * contents to that type's own WriteXml.
 */
using System.Collections.Generic;
using System.Xml;
using App.Signing;

namespace Catalog
{
    public class Document
    {
        Header meta;
        Vehicle car;
        System.Collections.Generic.List<Owner> owners;

        public Header Meta
        {
            get { return meta; }
            set { meta = value; }
        }
        public Vehicle Car
        {
            get { return car; }
            set { car = value; }
        }
        public System.Collections.Generic.List<Owner> Owners
        {
            get { return owners; }
            set { owners = value; }
        }
        /// <summary>
        /// Meta, Car and Owners must all be set, because a null in any of them throws
        /// NullReferenceException. Owners.Count supplies the fifth format argument.
        /// </summary>
        public System.String Describe()
        {
            return System.String.Format(StringTable.DecodeTextAt656Len38(),
                Meta.Author, Meta.Publisher, Meta.Title, Car.Vin, Owners.Count);
        }
        public System.String ToXmlString()
        {
            return Signer.BuildXml(WriteDocument);
        }
        /// <summary>
        /// Every WriteStartElement is paired with a WriteEndElement in reverse order, and the last
        /// two close the list element and the root. An empty Owners list still produces the list
        /// element, just with no children.
        /// </summary>
        void WriteDocument(XmlWriter writer)
        {
            writer.WriteStartElement(ElementNames.DocumentTag);
            writer.WriteStartElement(ElementNames.HeaderTag);
            Meta.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.OwnerTag);
            Car.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.OwnersTag);
            foreach (Owner owner in Owners)
            {
                writer.WriteStartElement(ElementNames.OwnersTag);
                owner.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        static class ElementNames
        {
            internal static readonly System.String DocumentTag = StringTable.DecodeDocumentTag();
            internal static readonly System.String HeaderTag = StringTable.DecodeTextAt1426Len34();
            internal static readonly System.String OwnerTag = StringTable.DecodeTextAt1384Len14();
            internal static readonly System.String OwnersTag = StringTable.DecodeTextAt474Len28();
        }
    }
}
