/*
 * Represents one person linked to a document, mapped to an SQLite table and written to XML. Id is
 * an auto-incrementing primary key, so SQLite-net fills it on insert, and it is left out of the
 * XML. WriteXml emits name, email, phone, age and score in that order, under an element the caller
 * opens and closes.
 */
using System;
using System.Globalization;
using System.Xml;
using WelmeBex;
using SQLite;

namespace Catalog
{
    [TableName(ColumnMap.Column.Owner)]
    [Preserve(AllMembers = true)]
    public class Owner
    {
        Int32 id;
        System.String name;
        System.String email;
        System.String phone;
        System.Int32 age;
        System.UInt32 score;

        /// <summary>
        /// With AutoIncrement, a new row's key comes from SQLite on insert rather than from this
        /// value.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [ColumnName(ColumnMap.Column.Id)]
        public Int32 Id
        {
            get { return id; }
            set { id = value; }
        }
        [ColumnName(ColumnMap.Column.Name)]
        public System.String Name
        {
            get { return name; }
            set { name = value; }
        }
        [ColumnName(ColumnMap.Column.Title)]
        public System.String Email
        {
            get { return email; }
            set { email = value; }
        }
        [ColumnName(ColumnMap.Column.Email)]
        public System.String Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        [ColumnName(ColumnMap.Column.Age)]
        public System.Int32 Age
        {
            get { return age; }
            set { age = value; }
        }
        /// <summary>
        /// Unsigned, so it can't hold a negative value, and it is written as plain decimal digits.
        /// </summary>
        [ColumnName(ColumnMap.Column.Score)]
        public System.UInt32 Score
        {
            get { return score; }
            set { score = value; }
        }
        /// <summary>
        /// Age and Score use InvariantCulture so their text doesn't vary with the machine's
        /// culture. The string fields are passed through unchanged, and Id never appears.
        /// </summary>
        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ElementNames.NameTag);
            writer.WriteString(Name);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.EmailTag);
            writer.WriteString(Email);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.PhoneTag);
            writer.WriteString(Phone);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.AgeTag);
            writer.WriteString(Age.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.ScoreTag);
            writer.WriteString(Score.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Tag names are decoded once, no later than their first use.
        /// </summary>
        static class ElementNames
        {
            internal static readonly System.String NameTag = StringTable.DecodeTextAt1398Len6();
            internal static readonly System.String EmailTag = StringTable.DecodeTextAt792Len22();
            internal static readonly System.String PhoneTag = StringTable.DecodeTextAt514Len6();
            internal static readonly System.String AgeTag = StringTable.DecodeTextAt1112Len42();
            internal static readonly System.String ScoreTag = StringTable.DecodeTextAt474Len28();
        }
    }
}
