/*
 * Defines further sqlite-net records: status, failure and retry rows, the message record Product
 * that holds many of them, and small single-column tables. Every class names its table through
 * TableMappingAttribute with a TableKind, so the actual name comes from SchemaInfo when the
 * attribute is constructed. Membership and Location compare by content through an overridden
 * Equals and a hash that matches it. Summary and Order build their ToString text from a format
 * string returned by ResourceLookup. Summary first folds a sequence of ints into one string
 * through delegates cached in static fields.
 */
using App.Core;
using Filters;
using Geometry;
using Persistence2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Data2
{
    /// <summary>
    /// DB version 26 class holds the current ECU status information that is part of the slave status
    /// response. This status message is sent after every 0x02 PID read or attempted read. The values
    /// stored here are the values from the key ECU that we read PIDs from
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Membership)]
    public class Membership : KeyedEntity
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Single failure
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// A reference match returns true at once. Otherwise obj must be a Membership and the two
        /// Status values must be equal under ==, so Id is ignored and two rows with the same status
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            var other = obj as Membership;

            return other != null && Status == other.Status;
        }

        /// <summary>
        /// Builds the hash from Status, the only field compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return EqualityComparer<StatusCode>.Default.GetHashCode(Status);
        }
    }

    /// <summary>
    /// This class belongs to the <see cref="Membership"/> single failure object.
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Summary)]
    public partial class Summary
    {
        /// <summary>
        /// -1
        /// </summary>
        public const int Unset = -1;

        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// The response of a 0x02 request
        /// </summary>
        public String Response { get; set; }

        /// <summary>
        /// The status code as an int
        /// </summary>
        public int StatusValue { get; set; }

        /// <summary>
        /// The pending DTC count
        /// </summary>
        public int PendingCount { get; set; }

        /// <summary>
        /// The properties
        /// </summary>
        public DisplayMode Properties { get; set; }

        /// <summary>
        /// The confirmed count
        /// </summary>
        public int ConfirmedCount { get; set; }

        /// <summary>
        /// The to string representation
        /// </summary>
        public override string ToString()
        {
            // cnd turns this summary into a sequence of ints. Each int is mapped to text by
            // ToItemText, and the results are folded left to right by JoinItems, so three items a,
            // b, c become JoinItems(JoinItems(a, b), c). Aggregate has no seed, so an empty
            // sequence throws InvalidOperationException, and a single item is returned without any
            // call to JoinItems.
            var items = ItemSequence.cnd(this)
                .Select(DelegateCache.selectDelegate ?? (DelegateCache.selectDelegate = DelegateCache.instance.ToItemText))
                .Aggregate(DelegateCache.aggregateDelegate ?? (DelegateCache.aggregateDelegate = DelegateCache.instance.JoinItems));
            // The agul format receives Properties, StatusValue, PendingCount, Response and the
            // joined items as arguments 0 to 4. ConfirmedCount and Id are not part of the text.
            var format = (string)ResourceLookup.agul();
            return String.Format(format, Properties, StatusValue, PendingCount, Response, items);
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Both delegates are created on first use through the ?? assignments in ToString and
            /// reused after that, so repeated formatting allocates no new delegate. Both are bound
            /// to the single instance below.
            /// </summary>
            public static Func<int, string> selectDelegate;
            public static Func<string, string, string> aggregateDelegate;
            public static readonly DelegateCache instance = new DelegateCache();
        }
    }

    /// <summary>
    /// DB version 26 class holds the single failure response for the ECU
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Location)]
    public partial class Location : KeyedEntity
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Count takes no part in Equals, so records that differ only in Count, Extra or Id are
        /// equal.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// FirstValue and SecondValue are doubles compared through FloatCompare.gsx with a
        /// tolerance argument of 0.000001 rather than with ==.
        /// </summary>
        public double FirstValue { get; set; }

        public double SecondValue { get; set; }

        /// <summary>
        /// Is this a MIL code
        /// </summary>
        public bool IsMil { get; set; }

        /// <summary>
        /// The ECU that this is the single failure for
        /// </summary>
        public GeoPoint Ecu { get; set; }

        /// <summary>
        /// True if confirmed
        /// </summary>
        public long Confirmed { get; set; }

        /// <summary>
        /// True if pending
        /// </summary>
        public long Pending { get; set; }

        /// <summary>
        /// The friendly name for the DTC if we have it
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Extra is neither compared in Equals nor shown by ToString.
        /// </summary>
        public int Extra { get; set; }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            var other = obj as Location;

            if (other == null)
                return false;

            // Fields are checked in order, and the first mismatch stops the chain. The order is
            // IsMil, then Ecu by GeoPoint's == (reference equality unless GeoPoint overloads it),
            // then the two doubles through gsx, then Confirmed and Pending exactly, and finally
            // Name, normalized and compared ignoring case.
            return IsMil == other.IsMil
                && Ecu == other.Ecu
                && FloatCompare.gsx(SecondValue, other.SecondValue, 0.000001)
                && FloatCompare.gsx(FirstValue, other.FirstValue, 0.000001)
                && Confirmed == other.Confirmed
                && Pending == other.Pending
                && String.Equals(NormalizeCode(Name), NormalizeCode(other.Name), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Hashes the exactly compared fields and the normalized Name; the doubles are compared
        /// with a tolerance and so are left out.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = IsMil.GetHashCode();
                hash = hash * 31 + Confirmed.GetHashCode();
                hash = hash * 31 + Pending.GetHashCode();
                var name = NormalizeCode(Name);
                hash = hash * 31 + (name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(name));
                return hash;
            }
        }

        public override string ToString()
        {
            // The agui format receives FirstValue, SecondValue and Name as arguments 0 to 2.
            // IsMil, Ecu and the counters are left out.
            var format = (string)ResourceLookup.agui();
            return String.Format(format, FirstValue, SecondValue, Name);
        }
    }

    /// <summary>
    /// This class is the database for the PID read failure response from the 0x02 request
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Note)]
    public class Note
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// The local ID of the single failure
        /// </summary>
        public String LocalId { get; set; }
    }

    /// <summary>
    /// This class holds the retry status
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Order)]
    public class Order
    {
        public override string ToString()
        {
            // The aguh format receives RetryFactor, RetryClassName and MaxRetries as arguments 0
            // to 2. The delays, the codes and the queue are not shown.
            var format = (string)ResourceLookup.aguh();
            return String.Format(format, RetryFactor, RetryClassName, MaxRetries);
        }

        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Number of retries
        /// </summary>
        public int MaxRetries { get; set; }

        /// <summary>
        /// The code to retry on
        /// </summary>
        public String RetryOnCode { get; set; }

        /// <summary>
        /// Both delays are uint, so a negative value cannot be stored in them.
        /// </summary>
        public uint RetryDelay { get; set; }

        public uint BackoffDelay { get; set; }

        public DateValue Started { get; set; }

        public DateValue Finished { get; set; }

        public Currency Amount { get; set; }

        /// <summary>
        /// Up to this number of attempts do we back off
        /// </summary>
        public int BackoffAttempts { get; set; }

        /// <summary>
        /// The retry factor can be a string or number
        /// </summary>
        public String RetryFactor { get; set; }

        /// <summary>
        /// How big the queue should be
        /// </summary>
        public int QueueSize { get; set; }

        /// <summary>
        /// The retry strategy class name
        /// </summary>
        public String RetryClassName { get; set; }

        /// <summary>
        /// The retry queue items
        /// </summary>
        public List<ItemKey> QueueItems { get; set; }

        /// <summary>
        /// Equality comparer is for comparing <see cref="CompositeKey"/> lists when we compare query retry lists
        /// </summary>
        private class ItemEqualityComparer : System.Collections.Generic.IEqualityComparer<CompositeKey>
        {
            /// <summary>
            /// Defers to CompositeKey.Equals called on x, so key equality is whatever CompositeKey
            /// defines, and x must be non-null.
            /// </summary>
            public bool Equals(CompositeKey x, CompositeKey y)
            {
                return x.Equals(y);
            }

            /// <summary>
            /// Uses CompositeKey's own hash, which keeps this comparer's hash in step with its
            /// Equals as long as CompositeKey's own pair is consistent.
            /// </summary>
            public int GetHashCode(CompositeKey x)
            {
                return x.GetHashCode();
            }
        }
    }

    /// <summary>
    /// This is a retry queue item. It keeps track of how many times a particular command
    /// has been sent to keep track of what delay to use
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Label)]
    public class Label
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// The request method 
        /// </summary>
        public String Method { get; set; }

        /// <summary>
        /// Returns Method unchanged, so a null Method yields null.
        /// </summary>
        public override string ToString() => Method;
    }

    /// <summary>
    /// This message is stored and sent to the parsers and ultimately to the various handlers (PID subscriptions, single-shot PID, Event responses etc...)
    /// For this reason, it is defined in the OBD library and can't be moved
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Product)]
    public partial class Product : Entity
    {
        /// <summary>
        /// The PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// The raw result
        /// </summary>
        public byte RawResult { get; set; }

        /// <summary>
        /// The error
        /// </summary>
        public ushort Error { get; set; }

        /// <summary>
        /// The message count
        /// </summary>
        public int MessageCount { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// The current ECU
        /// </summary>
        public int CurrentEcu { get; set; }

        /// <summary>
        /// The raw data 
        /// </summary>
        public byte[] RawData { get; set; }

        /// <summary>
        /// The PID object
        /// </summary>
        public Measure Pid { get; set; }

        /// <summary>
        /// The Suffix
        /// </summary>
        public int Suffix { get; set; }

        /// <summary>
        /// The Suffix string needs to be ID ish
        /// </summary>
        public String SuffixText { get; set; }

        /// <summary>
        /// The prefix
        /// </summary>
        public int Prefix { get; set; }

        /// <summary>
        /// The prefix string needs to be ID ish
        /// </summary>
        public String PrefixText { get; set; }

        /// <summary>
        /// Marker and MarkerText follow the same pairing as Prefix/PrefixText and
        /// Suffix/SuffixText: an int value and its text form stored side by side. Nothing in this
        /// class keeps each pair in step, so a writer that changes one must set the other as well.
        /// </summary>
        public int Marker { get; set; }

        public String MarkerText { get; set; }

        /// <summary>
        /// The ECU status response
        /// </summary>
        public Currency EcuStatus { get; set; }

        /// <summary>
        /// The raw HEX response
        /// </summary>
        public String RawHex { get; set; }

        /// <summary>
        /// The single failure for a DTC response
        /// </summary>
        public int SingleFailure { get; set; }

        /// <summary>
        /// The retry settings for this message. Order.QueueItems and RetryQueue here are separate
        /// list references, so changing one does not change the other unless the same List instance
        /// is assigned to both.
        /// </summary>
        public Order RetryInfo { get; set; }

        /// <summary>
        /// The retry queue object
        /// </summary>
        public List<ItemKey> RetryQueue { get; set; }

        /// <summary>
        /// The vehicle VIN object
        /// </summary>
        public KeyedEntity[] Vin { get; set; }

        /// <summary>
        /// Returns Request alone, so logging a Product shows none of its raw data, codes or retry
        /// details.
        /// </summary>
        public override string ToString()
        {
            return Request;
        }
    }

    /// <summary>
    /// This is the datalogger table.
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Attachment)]
    public class Attachment
    {
        /// <summary>
        /// Data is the only payload column. SQLite assigns the Id on insert because of
        /// AutoIncrement.
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }
        public String Data { get; set; }
    }

    /// <summary>
    /// This is the Dlog type object.
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Role)]
    public class Role
    {
        /// <summary>
        /// Heading is the only payload column beside the auto-incremented Id.
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }
        public String Heading { get; set; }
    }

    /// <summary>
    /// This is the OBD2 library saved VIN class
    /// </summary>
    [TableMapping(SchemaInfo.TableKind.Session)]
    public class Session
    {
        /// <summary>
        /// PK
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public String Value { get; set; }
    }
}
