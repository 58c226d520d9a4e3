/*
 * Declares the table-mapped record classes, which are mostly plain private fields hidden from
 * debugger windows. Several override ToString to give each record its display label, either by
 * returning one member unchanged or by filling a ResourceLookup format string with two members.
 * TimetableEntry links to a StationInfo and to a list of TripSegment rows. Manifest holds an array
 * of LookupPair rows, which PayloadSnapshot turns into a key-to-text dictionary. Records without
 * their own override fall back to the default object label.
 */
using System.Collections.Generic;
using App.Core;
namespace Models
{
    [TableName(SchemaNames.ColumnKind.StationInfo)]
    public partial class StationInfo
    {
        /// <summary>
        /// Station record with an id, a group id and a name; the DebuggerBrowsable Never attribute
        /// on every field keeps the raw field out of debugger variable windows.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int groupId;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string name;
        /// <summary>
        /// The label is aavm returned as is, with no formatting added.
        /// </summary>
        public override string ToString() => aavm;
    }
    [TableName(SchemaNames.ColumnKind.TimetableEntry)]
    public partial class TimetableEntry
    {
        /// <summary>
        /// Timetable entry with a wide set of integer, code and text columns plus typed links to
        /// other records; this class declares the fields and applies no checks to their values.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string name;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Direction direction;
        /// <summary>
        /// number1 through number17 are plain ints, each between -2147483648 and 2147483647, and no
        /// narrower bounds are applied here.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        /// <summary>
        /// Holds a whole StationInfo object rather than a bare id, so the station's own ToString
        /// label is available from the entry.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private StationInfo station;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private SeatClass seatClass;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private ServiceLevel serviceLevel;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private RouteGroup routeGroup;
        /// <summary>
        /// Each ushort code field holds 0 to 65535; a value such as 70000 does not fit, and an
        /// unchecked cast would wrap it to 4464.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort code1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number4;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number5;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number6;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number7;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort code2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number8;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number9;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number10;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number11;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort code3;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number12;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number13;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number14;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number15;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number16;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number17;
        /// <summary>
        /// Segments are kept in a List, so their order is kept and the same TripSegment may appear
        /// more than once.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<TripSegment> segments;
        /// <summary>
        /// The entry's label is aawn returned unchanged.
        /// </summary>
        public override string ToString() => aawn;
    }
    /// <summary>
    /// Fare zone record with just an id and a name and no label override, so ToString gives
    /// object's default, the type name Models.FareZone.
    /// </summary>
    [TableName(SchemaNames.ColumnKind.FareZone)]
    public class FareZone
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string name;
    }
    [TableName(SchemaNames.ColumnKind.TripSegment)]
    public partial class TripSegment : Persistence2.RowBase
    {
        /// <summary>
        /// Trip segment row built on Persistence2.RowBase, holding an id, three integers and a text
        /// value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        /// <summary>
        /// Fills the ResourceLookup.amay pattern with aawy as argument 0 and aawz as argument 1;
        /// string.Format throws FormatException if the pattern refers to any index above 1.
        /// </summary>
        public override string ToString() => string.Format((string)ResourceLookup.amay(), (object)aawy, (object)aawz);
    }
    /// <summary>
    /// Vehicle record that pairs an id with three integers and four text fields; it overrides
    /// nothing, so its label is the default type name.
    /// </summary>
    [TableName(SchemaNames.ColumnKind.VehicleRecord)]
    public class VehicleRecord
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text3;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text4;
    }
    /// <summary>
    /// Carrier code record of id and name only, labelled by its type name.
    /// </summary>
    [TableName(SchemaNames.ColumnKind.CarrierCode)]
    public class CarrierCode
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string name;
    }
    /// <summary>
    /// Stop record of id and name only, also without a label of its own.
    /// </summary>
    [TableName(SchemaNames.ColumnKind.StopRecord)]
    public class StopRecord
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string name;
    }
    [TableName(SchemaNames.ColumnKind.RangeValue)]
    public partial class RangeValue
    {
        /// <summary>
        /// Range record with four integers, three ushort codes, a byte of flags, one more integer,
        /// two texts and an integer array; ToString turns aaxx and aaxy into its label.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number4;
        /// <summary>
        /// code1 to code3 are ushort like the codes in TimetableEntry, so each stays within 0 to
        /// 65535.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort code1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort code2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort code3;
        /// <summary>
        /// A byte holds 0 to 255, so flags has room for eight bits.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte flags;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number5;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int[] values;
        public override string ToString()
        {
            // When aaxx equals aaxy, for example both "10", the label is that single value and not
            // a two-part text.
            if (this.aaxx == this.aaxy)
            {
                return this.aaxx;
            }
            // Otherwise both values go into the ResourceLookup.akuq pattern, with aaxx as argument
            // 0 and aaxy as argument 1, so "10" and "20" yield one label that holds both.
            return string.Format((string)ResourceLookup.akuq(), (object)this.aaxx, (object)this.aaxy);
        }
    }
    /// <summary>
    /// Time window record with an id, a start and an end; this class does not check that start is
    /// no greater than end.
    /// </summary>
    [TableName(SchemaNames.ColumnKind.TimeWindow)]
    public class TimeWindow
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int start;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int end;
    }
    /// <summary>
    /// Service note built on Persistence2.DataRecordBase, holding an id, a title and a text.
    /// </summary>
    [TableName(SchemaNames.ColumnKind.ServiceNote)]
    public class ServiceNote : Persistence2.DataRecordBase
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string title;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;
    }
    [TableName(SchemaNames.ColumnKind.Manifest)]
    public partial class Manifest : Persistence2.Entity
    {
        /// <summary>
        /// Manifest entity on Persistence2.Entity; PayloadSnapshot reads a byte array, a bool, two
        /// doubles, a RouteType and a LookupPair array from a Manifest, which match in type the
        /// data, flag, value1, value2, routeType and pairs fields declared here.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort code;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number4;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number5;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] data;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool flag;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private double value1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private double value2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Surcharge surcharge;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private RouteType routeType;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text3;
        /// <summary>
        /// PayloadSnapshot needs the aayz keys of these pairs to be distinct when it builds its
        /// dictionary, or its constructor throws.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private LookupPair[] pairs;
        /// <summary>
        /// The manifest's label is aayv returned unchanged.
        /// </summary>
        public override string ToString()
        {
            return this.aayv;
        }
    }
    [TableName(SchemaNames.ColumnKind.LookupPair)]
    public partial class LookupPair
    {
        /// <summary>
        /// Pair row with an id, an integer, a 64-bit long key and a string value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private long key;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string value;
        /// <summary>
        /// Formats aayz and aaza into the ResourceLookup.ajyh pattern, aayz as argument 0 and aaza
        /// as argument 1, so key 3 with text "Open" gives one label that holds both.
        /// </summary>
        public override string ToString()
        {
            return string.Format((string)ResourceLookup.ajyh(), (object)this.aayz, (object)this.aaza);
        }
    }
}
