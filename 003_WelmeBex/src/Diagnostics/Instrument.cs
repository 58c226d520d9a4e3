/*
 * Defines the shared data model of the diagnostics core: localized labels, sensor value ranges,
 * module registries, sample counters, byte views, readiness test status, module identity with
 * value-based equality, localized description attributes, a clock, and a text document read from a
 * file or stream. Most types only keep their constructor arguments in private fields. TextDocument
 * is the one with a real data path: FromFile opens the file and hands the stream to FromStream,
 * which reads it line by line into one string and builds the document. FromFile then records the
 * file path on the result.
 */
using Model;
using Adapter;
using Results;
using App.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Diagnostics
{
    /// <summary>
    /// Each label is fetched once, when the class is first initialised. If a lookup returns
    /// something that is not a string, the cast throws and the type initialiser fails.
    /// </summary>
    public static class ResourceStrings
    {
        public static readonly string PrimaryLabel = (string)ResourceLookup.PrimaryLabel();

        internal static readonly string SecondaryLabel = (string)ResourceLookup.SecondaryLabel();
        public static readonly string TertiaryLabel = (string)ResourceLookup.TertiaryLabel();
        public static readonly string QuaternaryLabel = (string)ResourceLookup.QuaternaryLabel();

        public static readonly string QuinaryLabel = (string)ResourceLookup.QuinaryLabel();
        public static readonly string SenaryLabel = (string)ResourceLookup.SenaryLabel();
    }

    /// <summary>
    /// A value range for one sensor. It is bound to either a RegistryEntry or a LookupKey,
    /// depending on which constructor is used.
    /// </summary>
    public class Coordinate
	{
        private readonly App.Iteration.RegistryEntry _obdModule;
		
        /// <summary>
        /// Nullable, so it stays null when the RegistryEntry constructor is used.
        /// </summary>
        private readonly App.Iteration.LookupKey? _ecu;
		
		/// <summary>
		/// Both constructors store the bounds exactly as given.
		/// </summary>
		private double _min;
        private double _max;

        /// <summary>
        /// Backing delegate for value-received notifications.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EventHandler _valueReceived;

        internal Coordinate(App.Iteration.RegistryEntry obdModule, double min, double max)
		{
			_obdModule= obdModule;
            _min = min;
            _max = max;
        }

        internal Coordinate(App.Iteration.LookupKey ecu, double min, double max)
        {
            _ecu = ecu;
            _min = min;
            _max = max;
        }
    }

    public partial class ItemRegistry
	{
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _name;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isSupported;

        /// <summary>
        /// Filled once by the static constructor, before any instance exists.
        /// </summary>
        private static readonly string _sensorIdPrefix;

        public const string Tag = "cal";

        /// <summary>
        /// Coordinates keyed by string. A Dictionary throws on Add when the key is already present.
        /// </summary>
        private readonly Dictionary<string, Coordinate> _outputs = new Dictionary<string, Coordinate>();

        /// <summary>
        /// Chains to the private constructor first, so obdMapped is cleared before the module
        /// string is stored.
        /// </summary>
        public ItemRegistry(string obdModule) : this()
        {
            obdModuleStr = obdModule;
		}

        private ItemRegistry()
        {
            obdMapped = false;
        }

		/// <summary>
		/// Runs once per application domain, before the first instance is created or the first
		/// static member is used.
		/// </summary>
		static ItemRegistry()
        {
            _sensorIdPrefix = (string)ResourceLookup.SensorIdPrefix();
        }
    }

    public partial class SequenceNumber
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly App.Iteration.RegistryEntry _obdModule;
        private uint _lastSampleTimecode;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private uint _timecode;

        public SequenceNumber(App.Iteration.RegistryEntry obdModule, uint timecode)
		{
			_obdModule= obdModule;
            cycleTimecode = timecode;
            // Set to one less than the starting timecode: 100 gives 99. A start of 0 wraps to
            // uint.MaxValue in the default unchecked context.
            _lastSampleTimecode = cycleTimecode - 1;
        }

        /// <summary>
        /// Shows the module rather than the counter.
        /// </summary>
        public override string ToString() => ObdModule.ToString();
    }

    internal class SequenceList : System.Collections.Generic.List<SequenceNumber>
    {
        public SequenceList() { }
    }

    /// <summary>
    /// A view over part of a byte list, given by an offset and a count. It keeps a reference to the
    /// list and does not copy the bytes.
    /// </summary>
    internal struct ByteSegment
	{
		private System.Collections.Generic.IList<byte> _buffer;
		private readonly int _offset;
		private readonly int _count;
		
		/// <summary>
		/// Covers the whole list. A null buffer throws as soon as its Count is read.
		/// </summary>
		internal ByteSegment(System.Collections.Generic.IList<byte> buffer)
		{
			_buffer= buffer;
			_offset= 0;
			_count= buffer.Count;
		}
		
		/// <summary>
		/// Offset and count are stored as given, so the caller must keep them within the buffer.
		/// </summary>
		internal ByteSegment(System.Collections.Generic.IList<byte> buffer, int offset, int count)
		{
			_buffer= buffer;
			_offset= offset;
			_count= count;
		}
	}

    /// <summary>
    /// Only the message is set at construction. Revision, year and month start as null, 0 and 0.
    /// </summary>
    public class TextRecord
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _message;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _revision;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _year;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _month;
		
		public TextRecord(string message)
		{
			_message= message;
        }
    }

    public partial class TestStatus
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool _hasStatus;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool _isComplete;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _name;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool _availability;

        /// <summary>
        /// A test counts as complete only if it also has a status: isComplete true with hasStatus
        /// false stores _isComplete as false.
        /// </summary>
        internal TestStatus(string name, bool hasStatus, bool isComplete, bool available)
		{
			_name= name;
			_hasStatus= hasStatus;
			_isComplete= isComplete & hasStatus;
			_availability= available;
        }

        /// <summary>
        /// Returns one of three resource strings. Unavailability is checked first and takes
        /// precedence over completion.
        /// </summary>
        public override string ToString()
        {
            if (!IsAvailable) return WelmeBex.Resources.General.Strings.NotAvailableText;
            if (IsComplete) return WelmeBex.Resources.General.Strings.CompleteText;
            return WelmeBex.Resources.General.Strings.IncompleteText;
        }

        /// <summary>
        /// A three-state form of the same status. Each member names the resource key for its
        /// description.
        /// </summary>
        public enum StatusValue
		{
			[WelmeBex.Resources.General.GeneralResourcefulDescription("EcuDoesNotSupportTestText")]
			NotAvailable,

			[WelmeBex.Resources.General.GeneralResourcefulDescription("EcuHasNotYetCompletedTestText")]
			Incomplete,

			[WelmeBex.Resources.General.GeneralResourcefulDescription("EcuHasCompletedTestText")]
			Complete
		}
	}

	/// <summary>
	/// Carries a request mode byte, which is 0xF1 when no argument is given.
	/// </summary>
	internal class ModeRequest: ModeBase
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly byte _reqMode;
		
		public ModeRequest(byte reqMode= 0xF1)
		{
			_reqMode= reqMode;
		}
	}

	public partial class ParameterInfo
	{
		/// <summary>
		/// _isStringData keeps the caller's flag saying whether the value is a string.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _data;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool _isStringData;
		
		public ParameterInfo(string data, bool isString)
		{
			this._data= data;
			this._isStringData= isString;
		}
	}

    public partial class ComponentId
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _stringData;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _hexString;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string _description;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ParameterInfo _valueData;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isChecked;
		
		/// <summary>
		/// When no hex string is given but text is, the hex form is built from the text's ASCII
		/// bytes. For example, "AB" passes bytes 0x41 and 0x42 to ToHexString, and any character
		/// outside ASCII is encoded as '?' first.
		/// </summary>
		public ComponentId(string stringData, string hexString, string description, ParameterInfo valueData)
		{
			_stringData= stringData;
			this._hexString= hexString;
			if (string.IsNullOrEmpty(hexString) && !string.IsNullOrEmpty(stringData))
			{
				this._hexString= ToHexString(System.Text.Encoding.ASCII.GetBytes(stringData));
			}
			this._description= description;
			this._valueData= valueData;
		}

		/// <summary>
		/// Is this instance equal to another?.
		/// </summary>
		/// <param name="obj">Object to test equality against.</param>
		/// <returns><c>true</c> if equal, otherwise <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			// Two identities are equal when they are the same object, share non-empty StringData,
			// or both have ValueData with the same non-empty Data. StringData is compared before
			// ValueData.
			if (!(obj is ComponentId moduleIdAdap)) return false;
			if (ReferenceEquals(this, moduleIdAdap)) return true;
            if (!string.IsNullOrEmpty(StringData) && (StringData == moduleIdAdap.StringData)) return true;
            if ((ValueData != null) && (moduleIdAdap.ValueData != null) && !string.IsNullOrEmpty(ValueData.Data) && (ValueData.Data == moduleIdAdap.ValueData.Data)) return true;
            return false;
		}

		/// <summary>
		/// Calculate the hash code of an instance.
		/// </summary>
		public override int GetHashCode()
		{
			// Equals matches on either StringData or ValueData.Data, so every identity with either
			// one non-empty shares one hash value. If both are empty it falls back to the reference-based hash.
			if (!string.IsNullOrEmpty(StringData)) return 0;
			if ((ValueData != null) && !string.IsNullOrEmpty(ValueData.Data)) return 0;
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Resolves enum field descriptions from the Ecus resource manager and culture.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class PrimaryDescriptionAttribute: WelmeBex.Resources.ResourcefulDescriptionAttribute
	{
		public PrimaryDescriptionAttribute(string key): base(key)
		{
		}

		/// <summary>
		/// The resource manager that contains the resources to be used for localizing the property.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager => Ecus.ResourceManager;

        /// <summary>
        /// The culture (language) to use when localizing the property.
        /// </summary>
        public override CultureInfo Culture => Ecus.Culture;
	}

	/// <summary>
	/// Works like PrimaryDescriptionAttribute but reads from the HelpMessages resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class SecondaryDescriptionAttribute: WelmeBex.Resources.ResourcefulDescriptionAttribute
	{
		public SecondaryDescriptionAttribute(string key): base(key)
		{
		}

		/// <summary>
		/// The resource manager that contains the resources to be used for localizing the property.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager => HelpMessages.ResourceManager;

        /// <summary>
        /// The culture (language) to use when localizing the property.
        /// </summary>
        public override CultureInfo Culture => HelpMessages.Culture;
	}

	public partial class TickTimer
	{
		/// <summary>
		/// Ten million, the number of TimeSpan ticks in one second.
		/// </summary>
		private const long _ticksPerSecond= TimeSpan.TicksPerSecond;
		private readonly double _frequency;	// Hz
		private readonly System.Diagnostics.Stopwatch _watch;
		private DateTimeOffset _offsetTime;
        /// <summary>
        /// A shared 10 Hz instance, created when the type is initialised.
        /// </summary>
        private static readonly TickTimer _clock= new TickTimer(10);

        /// <summary>
        /// Creates an instance of the clock.
        /// </summary>
        /// <param name="frequency">Clock timer frequency in Hz.</param>
        private TickTimer(int frequency)
		{
			// Reset is called last, after the frequency and the stopwatch have been assigned.
			this._frequency = frequency;
            _watch = new System.Diagnostics.Stopwatch();
            Reset();
		}
	}

	public partial class TextDocument: INotifyPropertyChanged
	{
		public const string FileTag= "obds";
		
        private int column;
		
        private CancellationTokenSource cancelLineRead;
		
        private StringBuilder linesBuilder;
		
		private string documentTitle;
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string documentFilePath;
		
		private bool isReading;
		private bool isDirty;
		private string documentText;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private PropertyChangedEventHandler _propertyChanged;

		public event PropertyChangedEventHandler PropertyChanged
		{
			// Lock-free add: combine the new handler with the current delegate list, then publish
			// the result only if no other thread changed the list in the meantime. If one did,
			// retry using the value that CompareExchange returned.
			add
			{
				PropertyChangedEventHandler handler = _propertyChanged;
				PropertyChangedEventHandler assumed;
				do
				{
					assumed = handler;
					PropertyChangedEventHandler newValue = (PropertyChangedEventHandler)Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newValue, assumed);
				} while (handler != assumed);
			}
			// The same retry loop using Delegate.Remove. Removing a handler that was never
			// subscribed leaves the list unchanged.
			remove
			{
				PropertyChangedEventHandler handler = _propertyChanged;
				PropertyChangedEventHandler assumed;
				do
				{
					assumed = handler;
					PropertyChangedEventHandler newValue = (PropertyChangedEventHandler)Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newValue, assumed);
				} while (handler != assumed);
			}
		}

        /// <summary>
        /// Private; the factory methods below build documents through it.
        /// </summary>
        private TextDocument(string title, string contents)
        {
            documentTitle = title;
            documentText = contents;
        }

		/// <summary>
		/// Opens the file read-only and throws if it does not exist. The title is the file name
		/// without its directory, and FilePath is set only after the whole file has been read.
		/// </summary>
		public static async System.Threading.Tasks.Task<TextDocument> FromFile(string path)
        {
            var doc = await FromStream(System.IO.Path.GetFileName(path), new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read)).ConfigureAwait(false);
            doc.FilePath = path;
            return doc;
        }

        /// <summary>
        /// Reads the stream to its end, one line at a time. AppendLine ends every line, including
        /// the last, with Environment.NewLine, so mixed line endings come out uniform and an empty
        /// stream gives empty text. Disposing the reader also closes the stream.
        /// </summary>
        public static async System.Threading.Tasks.Task<TextDocument> FromStream(string fileName, System.IO.Stream stream)
        {
            var doc = new System.Text.StringBuilder();

            using (var sr = new System.IO.StreamReader(stream))
            {
                string line;
                while ((line = await sr.ReadLineAsync().ConfigureAwait(false)) != null)
                {
                    doc.AppendLine(line);
                }
            }
            
            return new TextDocument(fileName, doc.ToString());
        }
    }
}
