/*
 * Holds a record's descriptive fields and serves two roles: an SQLite table mapping through the
 * TableName and ColumnName attributes, and XML output through WriteXml. Code is the primary key
 * and is stored but not written to XML. The other five values are written as child elements in a
 * fixed order.
 */
using System.Globalization;
using System.Xml;
using SQLite;

namespace Catalog
{
    [TableName(ColumnMap.Column.Revision)]
    public class Header
    {
        System.String code;
        System.Int32 revision;
        System.String title;
        System.String author;
        System.String publisher;
        System.String summary;

        [PrimaryKey]
        [ColumnName(ColumnMap.Column.Title)]
        public System.String Code
        {
            get { return code; }
            set { code = value; }
        }
        [ColumnName(ColumnMap.Column.Author)]
        public System.Int32 Revision
        {
            get { return revision; }
            set { revision = value; }
        }
        [ColumnName(ColumnMap.Column.Publisher)]
        public System.String Title
        {
            get { return title; }
            set { title = value; }
        }
        [ColumnName(ColumnMap.Column.Summary)]
        public System.String Author
        {
            get { return author; }
            set { author = value; }
        }
        [ColumnName(ColumnMap.Column.Keyword)]
        public System.String Publisher
        {
            get { return publisher; }
            set { publisher = value; }
        }
        [ColumnName(ColumnMap.Column.Language)]
        public System.String Summary
        {
            get { return summary; }
            set { summary = value; }
        }
        /// <summary>
        /// Writes only child elements. The caller must already have opened the enclosing element
        /// and must close it afterwards, as Document.WriteDocument does.
        /// </summary>
        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ElementNames.RevisionTag);
            // InvariantCulture keeps the number's text independent of the thread culture, so a
            // value such as -5 is written with the same sign character on every machine.
            writer.WriteString(Revision.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.TitleTag);
            writer.WriteString(Title);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.AuthorTag);
            writer.WriteString(Author);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.PublisherTag);
            writer.WriteString(Publisher);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.SummaryTag);
            writer.WriteString(Summary);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Tag names are decoded once, no later than their first use, and then shared by every
        /// WriteXml call.
        /// </summary>
        static class ElementNames
        {
            internal static readonly System.String RevisionTag = StringTable.DecodeTextAt342Len14();
            internal static readonly System.String TitleTag = StringTable.DecodeTextAt320Len36();
            internal static readonly System.String AuthorTag = StringTable.DecodeTextAt970Len40();
            internal static readonly System.String PublisherTag = StringTable.DecodeTextAt414Len34();
            internal static readonly System.String SummaryTag = StringTable.DecodeTextAt1208Len32();
        }
    }
}
