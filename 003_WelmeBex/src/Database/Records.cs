/*
 * Declares the persisted records and a few view helpers. Each record class carries a TableMap
 * attribute naming its table kind and keeps its data in private fields that
 * DebuggerBrowsable(Never) hides from the debugger, so the debugger shows only public members.
 * Several records override ToString by fetching a format string from ResourceLookup and passing
 * their values to string.Format, so both the text and the order of values depend on the resource.
 * DocumentComparer lets collections treat documents with the same Id as one. DocumentSummaryView
 * wraps a Batch and takes a Document from it only when the batch holds exactly one record.
 */
using App.Core;
using Persistence2;
using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace Database
{
	/// <summary>
	/// RecordHeader's fields have no initializers, so a new instance starts with zeros, false and
	/// null strings until the values are set.
	/// </summary>
	[TableMap(SchemaNames.TableKind.RecordHeader)]
	public class RecordHeader
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int parentId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string description;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int typeCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string code;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int sortOrder;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string text;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isEnabled;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Category)]
	public class Category
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Summary)]
	public partial class Summary : ItemBase
	{
		/// <summary>
		/// Joins Name and ShortName with the localized separator. For example, Name "Injector",
		/// separator " / " and ShortName "INJ" give "Injector / INJ". String concatenation treats a
		/// null part as empty. The separator result must be a string or null, because the cast
		/// throws InvalidCastException for any other type.
		/// </summary>
		public override string ToString()
		{
			string text = Name;
			object value = ResourceLookup.NameSeparator();
			return text + (string)value + ShortName;
		}
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int ownerId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Kind kind;
		/// <summary>
		/// The code is a ushort, so it holds 0 to 65535. Section, Document, Report and Batch use
		/// the same width for their code.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ushort code;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string shortName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string description;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Owner owner;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string notes;
	}
}
namespace Database
{
	/// <summary>
	/// Annotation and Note both derive from DataRecordBase and declare the same id and name fields.
	/// They differ only in whether the string is held in value or in text.
	/// </summary>
	[TableMap(SchemaNames.TableKind.Annotation)]
	public class Annotation : DataRecordBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string value;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Section)]
	public partial class Section : Entity
	{
		/// <summary>
		/// Returns DisplayName rather than the name or title field, so list controls show whatever
		/// that property produces.
		/// </summary>
		public override string ToString() => DisplayName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int parentId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int sortOrder;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Kind kind;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long timestamp;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ushort code;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int start;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int length;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int count;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isEnabled;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string title;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string description;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string notes;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Note)]
	public class Note : DataRecordBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string text;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Citation)]
	public partial class Citation
	{
		/// <summary>
		/// The arguments run Number, Prefix, Suffix, Number, Code, Name as indices 0 to 5. Number
		/// appears at both 0 and 3, so the format can show it twice or use either slot. A format
		/// that refers to an index above 5 makes string.Format throw FormatException, and a null
		/// format throws ArgumentNullException.
		/// </summary>
		public override string ToString()
		{
			return string.Format((string)ResourceLookup.CitationFormat(), (object)Number, Prefix, Suffix, (object)Number, Code, Name);
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int number;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string code;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string prefix;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string suffix;
	}
}
namespace Database
{
	/// <summary>
	/// BaseItem has no members of its own and only a protected constructor, so it cannot be created
	/// directly. Group and Measurement derive from it, and Report keeps a field of this type, so a
	/// report can point to either.
	/// </summary>
	public abstract class BaseItem
	{
		protected BaseItem()
		{
		}
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Tag)]
	public partial class Tag
	{
		/// <summary>
		/// Returns Name as it is, so a tag without a name gives null to any caller of ToString.
		/// </summary>
		public override string ToString() => Name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Range)]
	public partial class Range
	{
		public override string ToString()
		{
			// Only Minimum and Maximum are passed, as indices 0 and 1. For example, the format
			// "{0}-{1}" with minimum 10 and maximum 40 gives "10-40".
			return string.Format((string)ResourceLookup.RangeFormat(), (object)Minimum, (object)Maximum);
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int ownerId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int minimum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int maximum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string unit;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Link)]
	public class Link
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string target;
	}
}
namespace Database
{
	/// <summary>
	/// Group carries no TableMap attribute, unlike the GroupItem records it collects in items. That
	/// list has no initializer and stays null until assigned.
	/// </summary>
	public class Group : BaseItem
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<GroupItem> items;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.GroupItem)]
	public class GroupItem
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int groupId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int position;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int count;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Document)]
	public partial class Document
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Kind kind;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ushort code;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ushort subCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int start;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int length;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int count;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Layout layout;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Format format;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int sortOrder;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int flags;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string title;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string description;

		/// <summary>
		/// Title, Code, SubCode and Name fill indices 0 to 3. Code and SubCode are ushort values
		/// boxed for the call, so numeric specifiers apply to them. For example, code 513 with
		/// {1:X4} prints 0201.
		/// </summary>
		public override string ToString()
		{
			return string.Format((string)ResourceLookup.DocumentFormat(), Title, (object)Code, (object)SubCode, Name);
		}
	}
}
namespace Database
{
	/// <summary>
	/// Two documents count as equal exactly when their Id values match, whatever their other fields
	/// hold. As a result, Distinct or a HashSet built with this comparer keeps only the first
	/// document seen for each Id.
	/// </summary>
	internal class DocumentComparer : IEqualityComparer<Document>
	{
		/// <summary>
		/// Callers must pass non-null documents, because Id is read from both.
		/// </summary>
		public bool Equals(Document x, Document y) => x.Id == y.Id;

		/// <summary>
		/// Using the Id itself as the hash keeps it consistent with Equals, since any two equal
		/// documents share an Id and therefore a hash.
		/// </summary>
		public int GetHashCode(Document document) => document.Id;
	}
}
namespace Database
{
	internal partial class DocumentSummaryView : ItemBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly Batch batch;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Document document;

		/// <summary>
		/// Keeps the batch and, only when its Records list holds exactly one entry, copies that
		/// entry's Document into the Document property. With zero or several records, Document
		/// stays at its default null, so code using this view must allow for no document. The batch
		/// must not be null, because Records is read from it at once.
		/// </summary>
		internal DocumentSummaryView(Batch batch)
		{
			this.batch = batch;
			if (batch.Records.Count == 1)
			{
				Document = batch.Records[0].Document;
			}
		}

		public override string ToString()
		{
			// Caption, Value and Units fill indices 0 to 2 of the localized format.
			return string.Format((string)ResourceLookup.SummaryViewFormat(), (object)Caption, (object)Value, (object)Units);
		}

		private partial class Fragment
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string name;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string value;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string unit;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string description;

			/// <summary>
			/// Shows the Text property, which is separate from the name, value, unit and
			/// description fields declared here.
			/// </summary>
			public override string ToString() => Text;
		}

		/// <summary>
		/// Option is immutable: its four fields are readonly and set only by the constructor, so
		/// changing any flag means creating a new Option.
		/// </summary>
		internal class Option
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly string text;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly bool isChecked;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly bool isEnabled;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly bool isVisible;

			internal Option(string text, bool isChecked, bool isEnabled, bool isVisible)
			{
				this.text = text;
				this.isChecked = isChecked;
				this.isEnabled = isEnabled;
				this.isVisible = isVisible;
			}
		}
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Marker)]
	public class Marker
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Span)]
	public class Span
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int value;
	}
}
namespace Database
{
	/// <summary>
	/// Value, minimum and maximum are plain doubles, while lowerLimit and upperLimit are nullable,
	/// so a measurement can exist with either limit unset.
	/// </summary>
	[TableMap(SchemaNames.TableKind.Measurement)]
	public class Measurement : BaseItem
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Unit unit;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Scale scale;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double value;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double minimum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double maximum;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double? lowerLimit;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double? upperLimit;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Report)]
	public partial class Report : Entity
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		/// <summary>
		/// Mode is a byte, which limits it to 0 through 255.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte mode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ushort code;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int start;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int end;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int length;
		/// <summary>
		/// Data has no initializer, so it is null until assigned.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte[] data;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Settings settings;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int index;
		/// <summary>
		/// Because item is typed as BaseItem, a report can hold a Group, a Measurement or any other
		/// BaseItem subclass.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private BaseItem item;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int count;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int total;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string title;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string comment;

		public override string ToString()
		{
			// Mode, Description, Settings, Code and Start fill indices 0 to 4. Settings is passed
			// as an object, so unless the format applies a specifier, the text shown is whatever
			// Settings produces from its own ToString.
			return string.Format((string)ResourceLookup.ReportFormat(), (object)Mode, Description, (object)Settings, (object)Code, (object)Start);
		}
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Badge)]
	public class Badge
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
	}
}
namespace Database
{
	[TableMap(SchemaNames.TableKind.Legend)]
	public partial class Legend
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int number;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string label;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string text;

		public override string ToString()
		{
			// The arguments run Number, Name, Text, Label, which differs from the order the fields
			// are declared in. Text is index 2 and Label is index 3, so a format written from the
			// field order would swap them.
			return string.Format((string)ResourceLookup.LegendFormat(), (object)Number, Name, Text, Label);
		}
	}
}
namespace Database
{
	/// <summary>
	/// Batch keeps its DataRecord entries in records. DocumentSummaryView reads them through
	/// Records and takes a Document only from a batch with exactly one record.
	/// </summary>
	[TableMap(SchemaNames.TableKind.Batch)]
	public class Batch
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int ownerId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ushort code;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int start;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int end;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isComplete;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int count;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int total;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string comment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<DataRecord> records;

		internal List<DataRecord> Records => records;
	}
}
