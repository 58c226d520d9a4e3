/*
 * Defines the record classes kept in the local database and the naming scheme that ties each one
 * to its table. TableMapAttribute takes a SqlFragments.TableKind and passes
 * SqlFragments.GetName(kind) to sqlite-net's TableAttribute, so a class's table name is resolved
 * only when its attribute is built. SqlFragments reads every name from ResourceLookup in its
 * static constructor, with one field per TableKind member. PageRecord carries its PropertyEntry
 * rows and ReportRecord its SectionRecord rows as arrays held next to their scalar columns.
 */
namespace Descriptors
{
    using App.Core;
    using Persistence2;

    /// <summary>
    /// Item rows inherit shared behavior from DataRecordBase and add one number and two strings.
    /// Like every field here, these are hidden from the debugger's variable windows.
    /// </summary>
    [TableMap(SqlFragments.TableKind.ItemRecords)]
    public class ItemRecord : DataRecordBase
    {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
    }
    
    [TableMap(SqlFragments.TableKind.PageRecords)]
    public partial class PageRecord : Entity
    {
        /// <summary>
        /// The page's stored columns follow. Because each is hidden from debugger windows, a page
        /// is best inspected through members such as CasNum, LongDesc and RowList.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        
        /// <summary>
        /// A single byte, so this column holds values from 0 to 255.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte byteValue;
        
        /// <summary>
        /// Unsigned 16-bit, holding values from 0 to 65535.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort shortValue;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number4;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number5;
        
        /// <summary>
        /// Three booleans are spread among the page columns, here and two further down, each stored
        /// as its own column value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool flag1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number6;
        
        /// <summary>
        /// Raw bytes kept as one value; this class does not split the array into separate fields.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] data;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool flag2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool flag3;
        
        /// <summary>
        /// Two double-precision values stored side by side.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double value1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double value2;
        
        /// <summary>
        /// The page's format and style are held as their own types, not as plain numbers.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private PageFormat format;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private PageStyle style;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text3;
        
        /// <summary>
        /// The child PropertyEntry rows of this page, held together in one array on the parent
        /// record.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private PropertyEntry[] entries;

        public override string ToString()
        {
            // Prefers CasNum whenever it has text. A null or empty CasNum falls back to LongDesc,
            // so a page whose CasNum is empty prints its long description.
            return (string.IsNullOrEmpty(this.CasNum) 
                        ? this.LongDesc
                        : this.CasNum);
        }
    }
    
    [TableMap(SqlFragments.TableKind.ProfileRecords)]
    public class ProfileRecord : DataRecordBase
    {

        /// <summary>
        /// Profile rows share DataRecordBase with ItemRecord and have the same shape: one number
        /// and two strings.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
    }
    
    [TableMap(SqlFragments.TableKind.PropertyEntries)]
    public partial class PropertyEntry
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        
        /// <summary>
        /// A long key, the same type that EntryIndex uses as the key of its names dictionary.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long key;
        
        /// <summary>
        /// The kind decides how EntryIndex files the row: Named rows go into the dictionary, a
        /// Marker sets the flag, the first Primary is kept, and any other kind is skipped.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EntryKind kind;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;
		
        public override string ToString()
        {
            // Formats Key and Value through a format string read from ResourceLookup, so the
            // layout of this text is set by the resource rather than written in this method.
            return string.Format((string)ResourceLookup.PropertyEntryFormat(), this.Key, this.Value);
        }
    }
    
    [TableMap(SqlFragments.TableKind.LinkRecords)]
    public class LinkRecord
    {
        /// <summary>
        /// A link row is one number and one string.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;

    }
    
    internal partial class SqlFragments
    {
        /// <summary>
        /// There is one table-name field per TableKind member, in the same order as the enum. The
        /// option fields carry names for kinds that none of the records here map to.
        /// </summary>
        private static readonly string nameKeysName;
        private static readonly string option01Name;
        private static readonly string option02Name;
        private static readonly string option03Name;
        private static readonly string blobRecordsName;
        private static readonly string option05Name;
        private static readonly string option06Name;
        private static readonly string option07Name;
        private static readonly string option08Name;
        private static readonly string tagRecordsName;
        private static readonly string option10Name;
        private static readonly string itemRecordsName;
        private static readonly string pageRecordsName;
        private static readonly string option13Name;
        private static readonly string option14Name;
        private static readonly string option15Name;
        private static readonly string option16Name;
        private static readonly string option17Name;
        private static readonly string option18Name;
        private static readonly string option19Name;
        private static readonly string option20Name;
        private static readonly string option21Name;
        private static readonly string option22Name;
        private static readonly string option23Name;
        private static readonly string option24Name;
        private static readonly string option25Name;
        private static readonly string option26Name;
        private static readonly string option27Name;
        private static readonly string profileRecordsName;
        private static readonly string propertyEntriesName;
        private static readonly string option30Name;
        private static readonly string option31Name;
        private static readonly string option32Name;
        private static readonly string option33Name;
        private static readonly string linkRecordsName;
        private static readonly string option35Name;
        private static readonly string counterRecordsName;
        private static readonly string option37Name;
        private static readonly string option38Name;
        private static readonly string option39Name;
        private static readonly string option40Name;
        private static readonly string noteRecordsName;
        private static readonly string aliasRecordsName;
        private static readonly string reportRecordsName;
        private static readonly string option44Name;
        private static readonly string option45Name;
        private static readonly string option46Name;
        private static readonly string option47Name;
        private static readonly string sectionRecordsName;
        private static readonly string option49Name;
        private static readonly string option50Name;
        private static readonly string option51Name;
        private static readonly string option52Name;
        private static readonly string option53Name;

        /// <summary>
        /// The runtime runs this once, before any static member of SqlFragments is first used. The
        /// first TableMap or ColumnMap attribute that sqlite-net builds calls GetName, and that
        /// call sets off all 54 lookups together. Each assignment pairs one field with its own
        /// ResourceLookup call, so adding a table kind means adding a field, a line here and an
        /// enum member with the next number.
        /// </summary>
        static SqlFragments()
        {
            nameKeysName = (string)ResourceLookup.NameKeysName();
            option01Name = (string)ResourceLookup.Option01Name();
            option02Name = (string)ResourceLookup.Option02Name();
            option03Name = (string)ResourceLookup.Option03Name();
            blobRecordsName = (string)ResourceLookup.BlobRecordsName();
            option05Name = (string)ResourceLookup.Option05Name();
            option06Name = (string)ResourceLookup.Option06Name();
            option07Name = (string)ResourceLookup.Option07Name();
            option08Name = (string)ResourceLookup.Option08Name();
            tagRecordsName = (string)ResourceLookup.TagRecordsName();
            option10Name = (string)ResourceLookup.Option10Name();
            itemRecordsName = (string)ResourceLookup.ItemRecordsName();
            pageRecordsName = (string)ResourceLookup.PageRecordsName();
            option13Name = (string)ResourceLookup.Option13Name();
            option14Name = (string)ResourceLookup.Option14Name();
            option15Name = (string)ResourceLookup.Option15Name();
            option16Name = (string)ResourceLookup.Option16Name();
            option17Name = (string)ResourceLookup.Option17Name();
            option18Name = (string)ResourceLookup.Option18Name();
            option19Name = (string)ResourceLookup.Option19Name();
            option20Name = (string)ResourceLookup.Option20Name();
            option21Name = (string)ResourceLookup.Option21Name();
            option22Name = (string)ResourceLookup.Option22Name();
            option23Name = (string)ResourceLookup.Option23Name();
            option24Name = (string)ResourceLookup.Option24Name();
            option25Name = (string)ResourceLookup.Option25Name();
            option26Name = (string)ResourceLookup.Option26Name();
            option27Name = (string)ResourceLookup.Option27Name();
            profileRecordsName = (string)ResourceLookup.ProfileRecordsName();
            propertyEntriesName = (string)ResourceLookup.PropertyEntriesName();
            option30Name = (string)ResourceLookup.Option30Name();
            option31Name = (string)ResourceLookup.Option31Name();
            option32Name = (string)ResourceLookup.Option32Name();
            option33Name = (string)ResourceLookup.Option33Name();
            linkRecordsName = (string)ResourceLookup.LinkRecordsName();
            option35Name = (string)ResourceLookup.Option35Name();
            counterRecordsName = (string)ResourceLookup.CounterRecordsName();
            option37Name = (string)ResourceLookup.Option37Name();
            option38Name = (string)ResourceLookup.Option38Name();
            option39Name = (string)ResourceLookup.Option39Name();
            option40Name = (string)ResourceLookup.Option40Name();
            noteRecordsName = (string)ResourceLookup.NoteRecordsName();
            aliasRecordsName = (string)ResourceLookup.AliasRecordsName();
            reportRecordsName = (string)ResourceLookup.ReportRecordsName();
            option44Name = (string)ResourceLookup.Option44Name();
            option45Name = (string)ResourceLookup.Option45Name();
            option46Name = (string)ResourceLookup.Option46Name();
            option47Name = (string)ResourceLookup.Option47Name();
            sectionRecordsName = (string)ResourceLookup.SectionRecordsName();
            option49Name = (string)ResourceLookup.Option49Name();
            option50Name = (string)ResourceLookup.Option50Name();
            option51Name = (string)ResourceLookup.Option51Name();
            option52Name = (string)ResourceLookup.Option52Name();
            option53Name = (string)ResourceLookup.Option53Name();
        }

        /// <summary>
        /// The values run from 0 to 53 with no gaps and are set explicitly, so reordering the
        /// members leaves every number unchanged. PageRecords is 12, the thirteenth member, which
        /// matches pageRecordsName as the thirteenth field.
        /// </summary>
        internal enum TableKind
        {
            NameKeys = 0,
            Option01 = 1,
            Option02 = 2,
            Option03 = 3,
            BlobRecords = 4,
            Option05 = 5,
            Option06 = 6,
            Option07 = 7,
            Option08 = 8,
            TagRecords = 9,
            Option10 = 10,
            ItemRecords = 11,
            PageRecords = 12,
            Option13 = 13,
            Option14 = 14,
            Option15 = 15,
            Option16 = 16,
            Option17 = 17,
            Option18 = 18,
            Option19 = 19,
            Option20 = 20,
            Option21 = 21,
            Option22 = 22,
            Option23 = 23,
            Option24 = 24,
            Option25 = 25,
            Option26 = 26,
            Option27 = 27,
            ProfileRecords = 28,
            PropertyEntries = 29,
            Option30 = 30,
            Option31 = 31,
            Option32 = 32,
            Option33 = 33,
            LinkRecords = 34,
            Option35 = 35,
            CounterRecords = 36,
            Option37 = 37,
            Option38 = 38,
            Option39 = 39,
            Option40 = 40,
            NoteRecords = 41,
            AliasRecords = 42,
            ReportRecords = 43,
            Option44 = 44,
            Option45 = 45,
            Option46 = 46,
            Option47 = 47,
            SectionRecords = 48,
            Option49 = 49,
            Option50 = 50,
            Option51 = 51,
            Option52 = 52,
            Option53 = 53,
        }
    }
    
    /// <summary>
    /// Lets a record class name its table by kind. sqlite-net reads the name from TableAttribute,
    /// and this subclass fills it with whatever GetName returns for the kind given.
    /// </summary>
    internal class TableMapAttribute : SQLite.TableAttribute
    {
        internal TableMapAttribute(SqlFragments.TableKind kind) : 
                base(SqlFragments.GetName(kind))
        {
        }
    }
    
    /// <summary>
    /// Uses the same scheme for a single property: the column takes the name that GetName returns
    /// for the kind given.
    /// </summary>
    internal class ColumnMapAttribute : SQLite.ColumnAttribute
    {
        internal ColumnMapAttribute(SqlFragments.TableKind kind) : 
                base(SqlFragments.GetName(kind))
        {
        }
    }
    
    [TableMap(SqlFragments.TableKind.CounterRecords)]
    public class CounterRecord
    {
        /// <summary>
        /// Counter rows are five integer columns and nothing else.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number4;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number5;
    }
    
    [TableMap(SqlFragments.TableKind.NoteRecords)]
    public class NoteRecord
    {

        /// <summary>
        /// Note rows hold one number and one string.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;
    }
    
    [TableMap(SqlFragments.TableKind.AliasRecords)]
    public class AliasRecord
    {

        /// <summary>
        /// Alias rows have the same shape as note rows: one number and one string.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;
    }
    
    [TableMap(SqlFragments.TableKind.ReportRecords)]
    public partial class ReportRecord
    {

        /// <summary>
        /// Report rows hold two unsigned 16-bit values (0 to 65535 each), a ReportLayout, two more
        /// columns, two strings and their child sections.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort shortValue1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort shortValue2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ReportLayout layout;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
        
        /// <summary>
        /// The sections that belong to this report, kept as an array on the parent record.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SectionRecord[] sections;

        public override string ToString()
        {
            // Writes Idx and then Nm with a colon between them, so Idx 3 and Nm Fuel give 3: Fuel.
            // A null Nm is formatted as empty, which leaves nothing after the colon.
            return string.Format("{0}: {1}", this.Idx, this.Nm);
        }
    }
    
    [TableMap(SqlFragments.TableKind.SectionRecords)]
    public class SectionRecord
    {

        /// <summary>
        /// Section rows hold four integers, a SectionHeader and a byte array of raw data.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number4;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SectionHeader header;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] data;
    }
}
