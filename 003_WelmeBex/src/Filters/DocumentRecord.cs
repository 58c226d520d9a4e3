/*
 * Maps the app's records to sqlite-net tables and defines the filter, binding and key types used
 * alongside them. No record names its table with a literal. Instead, a TableId attribute passes a
 * ColumnNames.TableId value through ColumnNames.GetName and hands the result to the sqlite-net
 * Table or Column attribute. The ColumnNames static constructor loads sixty names from
 * ResourceLookup before GetName can first run. Display text for records, filters and keys is built
 * from resource format strings. Equality differs by type: ItemKey compares by Id, CompositeKey by
 * four key values, and RowRecord and KeyedEntity hash derived text.
 */
using System . Collections . Generic ;
using System . Diagnostics ;
using System . Linq ;
using System . Text ;
using SQLite ;
using App . Core ;
using App . Data2 ;
using Catalog . Entries ;
using Filters ;
using Packaging ;
using Persistence2 ;
using Data ;
namespace Catalog . Entries
{
[ TableId ( ColumnNames . TableId . Table22 )]
public partial class DocumentRecord : Entity
{
#pragma warning disable 169, 414, 649
/// <summary>
/// Every field here is hidden from debugger variable windows by DebuggerBrowsable Never, so inspect
/// values through properties such as DisplayName.
/// </summary>
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int packageId;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int sequence;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string displayName;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string description;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private byte flags;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private ushort code;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int width;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int height;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private bool isVisible;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int order;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private byte [ ] data ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private bool isDirty ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private double minimum ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private double maximum ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private CellKind kind ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private CellFormat format ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private CellDetail detail ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string unit ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string comment ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private SummaryRecord [ ] summaries;
/// <summary>
/// Uses DisplayName alone, so two records with the same display name print identically even when
/// their ids differ.
/// </summary>
public override string ToString ( ) {
return DisplayName;
}
/// <summary>
/// Readonly with an initial capacity of 1, so the list instance stays fixed for the record's
/// lifetime while its contents can still change.
/// </summary>
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private readonly
List < PackageEntry > entries = new System . Collections . Generic . List < PackageEntry > ( 1 ) ;
#pragma warning restore 169, 414, 649
}
/// <summary>
/// Plain mapped row with only an id and a text column and no behaviour of its own.
/// </summary>
[ TableId ( ColumnNames . TableId . Table41 )]
public class LabelRecord
{
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string text;
}
[ TableId ( ColumnNames . TableId . Table42 )]
public partial class SummaryRecord
{
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int ownerId;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private long startTime;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private long duration;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int count;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string label;
/// <summary>
/// Fills a ResourceLookup format string with Id, StartTime and Duration as arguments 0, 1 and 2.
/// The format may use only those three indexes, since string.Format throws FormatException for a
/// higher one. The count and label fields do not appear in this text.
/// </summary>
public override string ToString ( ) {
return string . Format ( ( string ) ResourceLookup . SummaryRecordFormat ( ) , Id , StartTime , Duration ) ;
}
}
/// <summary>
/// Plain mapped row of id and text, shaped like LabelRecord but mapped to a different table.
/// </summary>
[ TableId ( ColumnNames . TableId . Table47 )]
public class CommentRecord
{
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string text;
}
internal partial class ColumnNames
{
#pragma warning disable 169, 414, 649
/// <summary>
/// Sixty table names, tableName0 through tableName59, each assigned exactly once in the static
/// constructor below; readonly means nothing else can change them afterwards.
/// </summary>
private static readonly string tableName0 ;
private static readonly string tableName1 ;
private static readonly string tableName2 ;
private static readonly string tableName3 ;
private static readonly string tableName4 ;
private static readonly string tableName5 ;
private static readonly string tableName6 ;
private static readonly string tableName7 ;
private static readonly string tableName8 ;
private static readonly string tableName9 ;
private static readonly string tableName10 ;
private static readonly string tableName11 ;
private static readonly string tableName12 ;
private static readonly string tableName13 ;
private static readonly string tableName14 ;
private static readonly string tableName15 ;
private static readonly string tableName16 ;
private static readonly string tableName17 ;
private static readonly string tableName18 ;
private static readonly string tableName19 ;
private static readonly string tableName20 ;
private static readonly string tableName21 ;
private static readonly string tableName22 ;
private static readonly string tableName23 ;
private static readonly string tableName24 ;
private static readonly string tableName25 ;
private static readonly string tableName26 ;
private static readonly string tableName27 ;
private static readonly string tableName28 ;
private static readonly string tableName29 ;
private static readonly string tableName30 ;
private static readonly string tableName31 ;
private static readonly string tableName32 ;
private static readonly string tableName33 ;
private static readonly string tableName34 ;
private static readonly string tableName35 ;
private static readonly string tableName36 ;
private static readonly string tableName37 ;
private static readonly string tableName38 ;
private static readonly string tableName39 ;
private static readonly string tableName40 ;
private static readonly string tableName41 ;
private static readonly string tableName42 ;
private static readonly string tableName43 ;
private static readonly string tableName44 ;
private static readonly string tableName45 ;
private static readonly string tableName46 ;
private static readonly string tableName47 ;
private static readonly string tableName48 ;
private static readonly string tableName49 ;
private static readonly string tableName50 ;
private static readonly string tableName51 ;
private static readonly string tableName52 ;
private static readonly string tableName53 ;
private static readonly string tableName54 ;
private static readonly string tableName55 ;
private static readonly string tableName56 ;
private static readonly string tableName57 ;
private static readonly string tableName58 ;
private static readonly string tableName59 ;
#pragma warning restore 169, 414, 649
/// <summary>
/// Runs once, before the first use of any static member such as GetName. Every name is therefore
/// loaded before a TableId or ColumnId attribute can resolve one. If a ResourceLookup call or a
/// string cast throws here, the type initializer fails and every later use of ColumnNames throws
/// TypeInitializationException.
/// </summary>
static ColumnNames ( )
{
tableName0 = ( string ) ResourceLookup . TableName0 ( ) ;
tableName1 = ( string ) ResourceLookup . TableName1 ( ) ;
tableName2 = ( string ) ResourceLookup . TableName2 ( ) ;
tableName3 = ( string ) ResourceLookup . TableName3 ( ) ;
tableName4 = ( string ) ResourceLookup . TableName4 ( ) ;
tableName5 = ( string ) ResourceLookup . TableName5 ( ) ;
tableName6 = ( string ) ResourceLookup . TableName6 ( ) ;
tableName7 = ( string ) ResourceLookup . TableName7 ( ) ;
tableName8 = ( string ) ResourceLookup . TableName8 ( ) ;
tableName9 = ( string ) ResourceLookup . TableName9 ( ) ;
tableName10 = ( string ) ResourceLookup . TableName10 ( ) ;
tableName11 = ( string ) ResourceLookup . TableName11 ( ) ;
tableName12 = ( string ) ResourceLookup . TableName12 ( ) ;
tableName13 = ( string ) ResourceLookup . TableName13 ( ) ;
tableName14 = ( string ) ResourceLookup . TableName14 ( ) ;
tableName15 = ( string ) ResourceLookup . TableName15 ( ) ;
tableName16 = ( string ) ResourceLookup . TableName16 ( ) ;
tableName17 = ( string ) ResourceLookup . TableName17 ( ) ;
tableName18 = ( string ) ResourceLookup . TableName18 ( ) ;
tableName19 = ( string ) ResourceLookup . TableName19 ( ) ;
tableName20 = ( string ) ResourceLookup . TableName20 ( ) ;
tableName21 = ( string ) ResourceLookup . TableName21 ( ) ;
tableName22 = ( string ) ResourceLookup . TableName22 ( ) ;
tableName23 = ( string ) ResourceLookup . TableName23 ( ) ;
tableName24 = ( string ) ResourceLookup . TableName24 ( ) ;
tableName25 = ( string ) ResourceLookup . TableName25 ( ) ;
tableName26 = ( string ) ResourceLookup . TableName26 ( ) ;
tableName27 = ( string ) ResourceLookup . TableName27 ( ) ;
tableName28 = ( string ) ResourceLookup . TableName28 ( ) ;
tableName29 = ( string ) ResourceLookup . TableName29 ( ) ;
tableName30 = ( string ) ResourceLookup . TableName30 ( ) ;
tableName31 = ( string ) ResourceLookup . TableName31 ( ) ;
tableName32 = ( string ) ResourceLookup . TableName32 ( ) ;
tableName33 = ( string ) ResourceLookup . TableName33 ( ) ;
tableName34 = ( string ) ResourceLookup . TableName34 ( ) ;
tableName35 = ( string ) ResourceLookup . TableName35 ( ) ;
tableName36 = ( string ) ResourceLookup . TableName36 ( ) ;
tableName37 = ( string ) ResourceLookup . TableName37 ( ) ;
tableName38 = ( string ) ResourceLookup . TableName38 ( ) ;
tableName39 = ( string ) ResourceLookup . TableName39 ( ) ;
tableName40 = ( string ) ResourceLookup . TableName40 ( ) ;
tableName41 = ( string ) ResourceLookup . TableName41 ( ) ;
tableName42 = ( string ) ResourceLookup . TableName42 ( ) ;
tableName43 = ( string ) ResourceLookup . TableName43 ( ) ;
tableName44 = ( string ) ResourceLookup . TableName44 ( ) ;
tableName45 = ( string ) ResourceLookup . TableName45 ( ) ;
tableName46 = ( string ) ResourceLookup . TableName46 ( ) ;
tableName47 = ( string ) ResourceLookup . TableName47 ( ) ;
tableName48 = ( string ) ResourceLookup . TableName48 ( ) ;
tableName49 = ( string ) ResourceLookup . TableName49 ( ) ;
tableName50 = ( string ) ResourceLookup . TableName50 ( ) ;
tableName51 = ( string ) ResourceLookup . TableName51 ( ) ;
tableName52 = ( string ) ResourceLookup . TableName52 ( ) ;
tableName53 = ( string ) ResourceLookup . TableName53 ( ) ;
tableName54 = ( string ) ResourceLookup . TableName54 ( ) ;
tableName55 = ( string ) ResourceLookup . TableName55 ( ) ;
tableName56 = ( string ) ResourceLookup . TableName56 ( ) ;
tableName57 = ( string ) ResourceLookup . TableName57 ( ) ;
tableName58 = ( string ) ResourceLookup . TableName58 ( ) ;
tableName59 = ( string ) ResourceLookup . TableName59 ( ) ;
}
/// <summary>
/// Sixty members with the default values 0 to 59, one per tableName field by number. Inserting or
/// reordering a member shifts every later value and changes which table each record attribute
/// points at.
/// </summary>
internal enum TableId : int
{
Table0 ,
Table1 ,
Table2 ,
Table3 ,
Table4 ,
Table5 ,
Table6 ,
Table7 ,
Table8 ,
Table9 ,
Table10 ,
Table11 ,
Table12 ,
Table13 ,
Table14 ,
Table15 ,
Table16 ,
Table17 ,
Table18 ,
Table19 ,
Table20 ,
Table21 ,
Table22 ,
Table23 ,
Table24 ,
Table25 ,
Table26 ,
Table27 ,
Table28 ,
Table29 ,
Table30 ,
Table31 ,
Table32 ,
Table33 ,
Table34 ,
Table35 ,
Table36 ,
Table37 ,
Table38 ,
Table39 ,
Table40 ,
Table41 ,
Table42 ,
Table43 ,
Table44 ,
Table45 ,
Table46 ,
Table47 ,
Table48 ,
Table49 ,
Table50 ,
Table51 ,
Table52 ,
Table53 ,
Table54 ,
Table55 ,
Table56 ,
Table57 ,
Table58 ,
Table59 }
}
/// <summary>
/// Lets a record name its table by enum value. The name is resolved by ColumnNames.GetName when
/// reflection constructs the attribute, and sqlite-net then uses it as the table name.
/// </summary>
internal class TableIdAttribute : TableAttribute
{
internal TableIdAttribute ( ColumnNames . TableId p ) : base ( ColumnNames . GetName ( p ) )
{
}
}
/// <summary>
/// Resolves a name the same way as TableIdAttribute and from the same enum, but passes it to the
/// sqlite-net Column attribute so it becomes a column name.
/// </summary>
internal class ColumnIdAttribute : ColumnAttribute
{
internal ColumnIdAttribute ( ColumnNames . TableId p ) : base ( ColumnNames . GetName ( p ) )
{
}
}
/// <summary>
/// Plain mapped row that pairs a recordId with a value and a count.
/// </summary>
[ TableId ( ColumnNames . TableId . Table49 )]
public class StatRecord
{
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int recordId;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int value;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int count;
}
[ TableId ( ColumnNames . TableId . Table53 )]
public class ProfileRecord
{
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int ownerId ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private
string name ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private
string description ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int type;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private
string path ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int version;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int flags;
/// <summary>
/// Holds a PackageRecord object, unlike the plain integer fields around it.
/// </summary>
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private PackageRecord package;
/// <summary>
/// The created and modified fields are kept as strings, not DateTime values.
/// </summary>
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string created ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string modified ;
}
[ TableId ( ColumnNames . TableId . Table58 )]
public partial class NoteRecord
{
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string text ;
/// <summary>
/// Shows only Text; TagRecord below does the same with Name.
/// </summary>
public override
string ToString ( ) {
return Text ;
}
}
[ TableId ( ColumnNames . TableId . Table59 )]
public partial class TagRecord
{
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string name ;
public override
string ToString ( ) {
return Name ;
}
}
}
namespace Text . Resources
{
/// <summary>
/// Forwards its argument unchanged to the ConnectionBase constructor. resourceName is loaded from
/// ResourceLookup once per application domain, when the type's static fields are initialised.
/// </summary>
internal class TextResource : ConnectionBase
{
private static readonly string resourceName = ( string ) ResourceLookup . TextResourceName ( ) ;
internal TextResource ( string p ) : base ( p )
{
}
}
/// <summary>
/// Adds selection, expansion and row and column position fields to a FormattedValue and forwards
/// all four constructor arguments unchanged.
/// </summary>
internal class RowRecord : FormattedValue
{
#pragma warning disable 169, 414, 649
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private bool isSelected;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private bool isExpanded;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int rowIndex;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int columnIndex;
#pragma warning restore 169, 414, 649
internal RowRecord ( int p , string x , string y , string @as ) : base ( p , x , y , @as )
{
}
/// <summary>
/// Hashes the ToString text, so two rows with the same text hash alike whatever their selection,
/// expansion or indexes. If that text changes while the row sits in a dictionary or hash set, the
/// row can no longer be found there.
/// </summary>
public override int GetHashCode ( )
{
return ToString ( ) . GetHashCode ( ) ;
}
}
}
namespace Filters
{
internal partial class NodePair
{
#pragma warning disable 169, 414, 649
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private NodeRef first ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private NodeRef second ;
#pragma warning restore 169, 414, 649
/// <summary>
/// Builds a pair whose two ends are the same node by chaining to the two-argument constructor.
/// </summary>
internal NodePair ( NodeRef p ) : this ( p , p )
{
}
/// <summary>
/// Assigns through the First and Second properties rather than the backing fields.
/// </summary>
internal NodePair ( NodeRef p , NodeRef x )
{
First = p ;
Second = x ;
}
}
/// <summary>
/// Has no members and carries no state.
/// </summary>
internal class EmptyFilter
{
}
internal partial class FilterGroup
{
#pragma warning disable 169, 414, 649
/// <summary>
/// Decides the text shown when the group has no conditions, as ToString below shows.
/// </summary>
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private bool matchAll;
/// <summary>
/// Readonly list filled through Add; insertion order is the order ToString prints.
/// </summary>
private readonly List < ValueFilter > filters = new List < ValueFilter > ( ) ;
#pragma warning restore 169, 414, 649
internal FilterGroup ( )
{
}
/// <summary>
/// Starts the group with one filter by going through Add, so it gets the same handling as later
/// additions.
/// </summary>
internal FilterGroup ( ValueFilter p )
{
Add ( p ) ;
}
public override string ToString ( )
{
// With no conditions the text depends only on MatchAll, which chooses between two resource texts;
// the filter list is not read.
if ( ! HasConditions )
return ( string ) ( MatchAll ? ResourceLookup . MatchAllText ( ) : ResourceLookup . MatchNoneText ( ) ) ;
// A single filter prints as its own text, with no separator.
if ( filters . Count == 1 )
return filters [ 0 ] . ToString ( ) ;
StringBuilder p = new StringBuilder ( ) ;
// Joins the filters with '|' in list order: filters printing A, B and C give A|B|C.
for ( int @as = 0 ; @as < filters . Count ; @as ++ )
{
// The separator is skipped while the builder is empty, so no leading '|' appears. If the first
// filter prints empty text, the next one also gets no separator: an empty first filter followed by
// B gives just B.
if ( p . Length > 0 )
p . Append ( '|' ) ;
p . Append ( filters [ @as ] ) ;
}
return p . ToString ( ) ;
}
}
internal partial class ValueFilter
{
#pragma warning disable 169, 414, 649
/// <summary>
/// Null means the filter is not tied to one identifier, and ToString then prints a resource text
/// instead of a number.
/// </summary>
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int ? identifier ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int offset ;
private byte [ ] data ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private ulong mask ;
#pragma warning restore 169, 414, 649
public override string ToString ( )
{
// A present Identifier is formatted with a resource numeric format; a null one is replaced by the
// resource text for any identifier.
string p = Identifier . HasValue ? Identifier . Value . ToString ( ( string ) ResourceLookup . FilterIdFormat ( ) ) : ( string ) ResourceLookup . AnyFilterIdText ( ) ;
// Places the identifier text, Offset and Mask as arguments 0, 1 and 2 of the resource format; the
// data bytes are not printed.
return string . Format ( ( string ) ResourceLookup . ValueFilterFormat ( ) , p , Offset , Mask ) ;
}
}
internal class FilterIndex
{
/// <summary>
/// Holds at most one FilterGroup per Order, with keys compared by Order's own Equals and
/// GetHashCode.
/// </summary>
private readonly Dictionary < Order , FilterGroup > groups = new Dictionary < Order , FilterGroup > ( ) ;
}
/// <summary>
/// Keeps the product and unpacks its Values into one typed field chosen by Kind.
/// </summary>
internal class FilterBinding
{
private readonly Product product ;
private readonly Location [ ] locations ;
private readonly Membership membership ;
private readonly Inventory inventory ;
internal FilterBinding ( Product p )
{
product = p ;
// Only the field matching the product's Kind is set. Any other Kind leaves locations, membership
// and inventory all null, with only product stored.
switch ( p . Kind )
{
case ValueKind . Locations :
// ToArray forces the cast over every value at once, so a value that is not a Location throws
// InvalidCastException here in the constructor.
locations = System . Linq . Enumerable . Cast < Location > ( p . Values ) . ToArray ( ) ;
break ;
case ValueKind . Membership :
// Only the first value is used; the cast throws InvalidCastException when it is not a Membership.
membership = ( Membership ) p . Values [ 0 ] ;
break ;
case ValueKind . Inventory :
// Only the first value is used; the cast throws InvalidCastException when it is not an Inventory.
inventory = ( Inventory ) p . Values [ 0 ] ;
break ;
}
}
}
}
namespace App . Data2
{
/// <summary>
/// Bases hashing on a string each subclass supplies through GetKeySource and passes to
/// HashHelper.ComputeHash, so entities with equal key strings hash alike.
/// </summary>
public abstract class KeyedEntity
{
public override int GetHashCode ( )
{
return Filters . HashHelper . ComputeHash ( GetKeySource ( ) ) ;
}
/// <summary>
/// Must return the text that identifies the entity; it should stay the same while the entity is
/// stored in a hash-based collection.
/// </summary>
internal abstract string GetKeySource ( ) ;
}
[ TableMapping ( SchemaInfo . TableKind . ItemKeys )]
public partial class ItemKey
{
#pragma warning disable 169, 414, 649
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string name ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int number;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private Currency currency ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private string description ;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int count;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int minimum;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int maximum;
private
byte [ ] data;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private ulong mask;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private byte flags;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private CompositeKey [ ] keys;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private bool isActive;
#pragma warning restore 169, 414, 649
/// <summary>
/// Shows Number, Description and Name as format arguments 0, 1 and 2 of a resource format string.
/// </summary>
public override
string ToString ( )
{
return string . Format ( ( string ) ResourceLookup . ItemKeyFormat ( ) , Number , Description , Name ) ;
}
/// <summary>
/// Two ItemKeys are equal when their Id values match, whatever their other fields, so keys with Id
/// 7 but different names compare equal. The reference check returns early for the same instance,
/// and null or another type gives false.
/// </summary>
public override bool Equals ( object obj )
{
if ( ReferenceEquals ( this , obj ) )
return true ;
ItemKey p = obj as ItemKey ;
return p != null && p . Id == Id ;
}
/// <summary>
/// Returns Id directly, consistent with Equals, so key 7 hashes to 7. Changing Id while the key is
/// in a dictionary or set makes it unreachable there.
/// </summary>
public override int GetHashCode ( )
{
return Id ;
}
}
[ TableMapping ( SchemaInfo . TableKind . CompositeKeys )]
public partial class CompositeKey
{
#pragma warning disable 169, 414, 649
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int id;
/// <summary>
/// The id and itemId fields take no part in Equals or GetHashCode below.
/// </summary>
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int itemId;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private CategoryKind category;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private NodeRef node;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private uint low;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private uint high;
#pragma warning restore 169, 414, 649
public override
string ToString ( )
{
// Prints Low, High, Category and Node as arguments 0 to 3 of a resource format string.
return string . Format ( ( string ) ResourceLookup . CompositeKeyFormat ( ) , Low , High , Category , Node ) ;
}
/// <summary>
/// Equal when Node, Category, Low and High all match. Because the row id and itemId are ignored,
/// the same key under two different items compares equal. A null or non-CompositeKey argument gives
/// false.
/// </summary>
public override bool Equals ( object obj )
{
CompositeKey p = obj as CompositeKey ;
if ( p == null )
return false ;
return Node == p . Node && Category == p . Category && Low == p . Low && High == p . High;
}
/// <summary>
/// Hashes a resource-formatted string built from the same four values Equals compares, passed in
/// the order Category, Node, Low, High.
/// </summary>
public override int GetHashCode ( )
{
return string . Format ( ( string ) ResourceLookup . CompositeKeyHashFormat ( ) , Category , Node , Low , High ) . GetHashCode ( ) ;
}
}
/// <summary>
/// Mapped row holding only an integer minimum and maximum, with no behaviour.
/// </summary>
[ TableMapping ( SchemaInfo . TableKind . ValueRanges )]
public class ValueRange
{
#pragma warning disable 169, 414, 649
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int minimum;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int maximum;
#pragma warning restore 169, 414, 649
}
/// <summary>
/// Same shape as ValueRange, with lower and upper fields, but mapped to its own table kind.
/// </summary>
[ TableMapping ( SchemaInfo . TableKind . Bounds )]
public class BoundsRecord
{
#pragma warning disable 169, 414, 649
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int lower;
[ DebuggerBrowsable ( DebuggerBrowsableState . Never )]
 private int upper;
#pragma warning restore 169, 414, 649
}
}
