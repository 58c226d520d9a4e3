/*
 * Describes a vehicle record for SQLite storage and XML output, and checks its own values.
 * WriteXml writes the child elements in a fixed order and leaves out Make and Description when
 * they are null or empty. Document calls WriteXml inside its own element. ToXmlString instead
 * hands WriteVehicle to Signer.BuildXml, so the same children get a vehicle wrapper. Nothing here
 * calls IsValid before writing, so callers decide whether to check first.
 */
using System;
using System.Globalization;
using System.Xml;
using App.Signing;
using SQLite;

namespace Catalog
{
    [TableName(ColumnMap.Column.Vehicle)]
    public class Vehicle
    {
        /// <summary>
        /// Inclusive upper bound on the lengths of Color, Category and Description in IsValid: 50
        /// characters pass and 51 fail.
        /// </summary>
        const System.Int32 MaxLength = 50;
        ContentType specs;
        System.String vin;
        System.String make;
        System.Int32 year;
        System.Int32 mileage;
        System.String color;
        System.String category;
        System.String description;
        System.Int32 price;
        System.Int32 seats;
        System.Int32 doors;

        /// <summary>
        /// Stored as a column, but WriteXml never writes it and IsValid never checks it.
        /// </summary>
        [ColumnName(ColumnMap.Column.Make)]
        public ContentType Specs
        {
            get { return specs; }
            set { specs = value; }
        }
        /// <summary>
        /// Primary key. IsValid rejects a null, empty or whitespace-only value.
        /// </summary>
        [PrimaryKey]
        [ColumnName(ColumnMap.Column.Title)]
        public System.String Vin
        {
            get { return vin; }
            set { vin = value; }
        }
        [ColumnName(ColumnMap.Column.Phone)]
        public System.String Make
        {
            get { return make; }
            set { make = value; }
        }
        [ColumnName(ColumnMap.Column.Year)]
        public System.Int32 Year
        {
            get { return year; }
            set { year = value; }
        }
        [ColumnName(ColumnMap.Column.Mileage)]
        public System.Int32 Mileage
        {
            get { return mileage; }
            set { mileage = value; }
        }
        [ColumnName(ColumnMap.Column.Color)]
        public System.String Color
        {
            get { return color; }
            set { color = value; }
        }
        [ColumnName(ColumnMap.Column.Category)]
        public System.String Category
        {
            get { return category; }
            set { category = value; }
        }
        [ColumnName(ColumnMap.Column.Description)]
        public System.String Description
        {
            get { return description; }
            set { description = value; }
        }
        [ColumnName(ColumnMap.Column.Price)]
        public System.Int32 Price
        {
            get { return price; }
            set { price = value; }
        }
        [ColumnName(ColumnMap.Column.Seats)]
        public System.Int32 Seats
        {
            get { return seats; }
            set { seats = value; }
        }
        [ColumnName(ColumnMap.Column.Doors)]
        public System.Int32 Doors
        {
            get { return doors; }
            set { doors = value; }
        }
        /// <summary>
        /// Unlike WriteXml, String.Format here uses the current culture when it turns Year, Price
        /// and Seats into text.
        /// </summary>
        public System.String Describe()
        {
            return System.String.Format(StringTable.DecodeTextAt656Len30(),
                Vin, Year, Price, Seats);
        }
        /// <summary>
        /// The element name and children match what WriteVehicle produces, and the final string
        /// comes from Signer.BuildXml.
        /// </summary>
        public System.String ToXmlString()
        {
            return Signer.BuildXml(WriteVehicle);
        }
        /// <summary>
        /// Writes children only, so the caller owns the enclosing element.
        /// </summary>
        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ElementNames.VinTag);
            writer.WriteString(Vin);
            writer.WriteEndElement();
            // Make is optional. Null or empty omits the whole element, but a whitespace-only value
            // is still written.
            if (!System.String.IsNullOrEmpty(Make))
            {
                writer.WriteStartElement(ElementNames.MakeTag);
                writer.WriteString(Make);
                writer.WriteEndElement();
            }
            writer.WriteStartElement(ElementNames.YearTag);
            writer.WriteString(Year.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.MileageTag);
            writer.WriteString(Mileage.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.ColorTag);
            writer.WriteString(Color);
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.CategoryTag);
            writer.WriteString(Category);
            writer.WriteEndElement();
            // Same rule as Make: a null or empty Description produces no element at all.
            if (!System.String.IsNullOrEmpty(Description))
            {
                writer.WriteStartElement(ElementNames.DescriptionTag);
                writer.WriteString(Description);
                writer.WriteEndElement();
            }
            writer.WriteStartElement(ElementNames.PriceTag);
            writer.WriteString(Price.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.SeatsTag);
            writer.WriteString(Seats.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement(ElementNames.DoorsTag);
            writer.WriteString(Doors.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Recomputed on every call from local DateTime.Now, so the same object can change result
        /// when the year rolls over. If the clock reads year N, Year must lie between 1996 and N+3
        /// inclusive. Color and Category must hold non-whitespace text of at most 50 characters,
        /// and each null check runs before its Length so no exception is thrown. Description may be
        /// null, empty or whitespace and only its length is limited. Make, Mileage, Price, Seats,
        /// Doors and Specs are not checked.
        /// </summary>
        public System.Boolean IsValid()
        {
            System.Int32 latestYear = DateTime.Now.Year + 3;
            return !System.String.IsNullOrWhiteSpace(Vin)
                && Year >= 1996 && Year <= latestYear
                && !System.String.IsNullOrWhiteSpace(Color) && Color.Length <= MaxLength
                && !System.String.IsNullOrWhiteSpace(Category) && Category.Length <= MaxLength
                && (Description == null || Description.Length <= MaxLength);
        }
        /// <summary>
        /// Wraps WriteXml's children in the vehicle element for standalone output. Document doesn't
        /// use this method and calls WriteXml directly.
        /// </summary>
        void WriteVehicle(XmlWriter writer)
        {
            writer.WriteStartElement(ElementNames.VehicleTag);
            WriteXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Tag names are decoded once, no later than their first use, and shared by every write.
        /// </summary>
        static class ElementNames
        {
            internal static readonly System.String VehicleTag = StringTable.DecodeTextAt1384Len14();
            internal static readonly System.String VinTag = StringTable.DecodeTextAt792Len22();
            internal static readonly System.String MakeTag = StringTable.DecodeTextAt378Len6();
            internal static readonly System.String YearTag = StringTable.DecodeTextAt378Len18();
            internal static readonly System.String MileageTag = StringTable.DecodeTextAt1404Len8();
            internal static readonly System.String ColorTag = StringTable.DecodeTextAt1240Len8();
            internal static readonly System.String CategoryTag = StringTable.DecodeTextAt1050Len10();
            internal static readonly System.String DescriptionTag = StringTable.DecodeTextAt814Len12();
            internal static readonly System.String PriceTag = StringTable.DecodeTextAt622Len22();
            internal static readonly System.String SeatsTag = StringTable.DecodeTextAt356Len22();
            internal static readonly System.String DoorsTag = StringTable.DecodeTextAt1346Len38();
        }
    }
}
