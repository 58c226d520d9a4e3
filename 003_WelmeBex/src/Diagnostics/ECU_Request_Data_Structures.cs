/*
 * Defines the ParameterId-keyed lookup types: small holders that bind an identifier to a flag or
 * wrap frame bytes, the identifier with its equality, hashing and ordering, and a map that groups
 * items under each identifier. LookupMultiMap relies on ParameterId's Equals and GetHashCode to
 * find an existing group, so identifiers that compare equal share one list. Items are only added
 * here; nothing removes a key or an item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using App.Core;

#pragma warning disable 1591

namespace Diagnostics
{
    /// <summary>
    /// Ties a <see cref="ParameterId"/> to a flag.
    /// </summary>
    internal class ParameterBinding
    {
        /// <summary>
        /// Set once by the constructor; the binding keeps the caller's ParameterId reference, so it
        /// shares that object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ParameterId _parameterId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _flag;

        internal ParameterBinding(ParameterId parameterId, bool flag)
        {
            _parameterId = parameterId;
            _flag = flag;
        }
    }


    /// <summary>
    /// Holds a segment of frame bytes.
    /// </summary>
    internal class ByteFrameHolder
    {
        /// <summary>
        /// Built once from the caller's list when the holder is created; the field is not readonly,
        /// so code in the class may replace it later.
        /// </summary>
        private ByteSegment _segment;

        internal ByteFrameHolder(IList<byte> bytes)
        {
            _segment = new ByteSegment(bytes);
        }
    }


    /// <summary>
    /// Identifies a parameter.
    /// </summary>
    public partial class ParameterId : IComparable
    {
        /// <summary>
        /// Shared sentinel with pid 0 and the empty marker set; new ParameterId(0) leaves _isEmpty
        /// false, so it is not marked the same way.
        /// </summary>
        internal static readonly ParameterId Empty = new ParameterId(0, true);

        private readonly bool _isEmpty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ushort _pid;

        private byte _firstByte;
        private byte _secondByte;

        public ParameterId(ushort pid)
        {
            _pid = pid;
        }

        /// <summary>
        /// Chains to the public constructor first, so _pid is assigned before _isEmpty; only this
        /// class can create an identifier marked empty.
        /// </summary>
        private ParameterId(ushort pid, bool isEmpty) : this(pid)
        {
            _isEmpty = isEmpty;
        }

        public override string ToString() => Pid.ToString((string)ResourceLookup.aiib());

        /// <summary>
        /// Determines whether the specified value is equal to the current value.
        /// </summary>
        /// <param name="obj">The value to check.</param>
        /// <returns>true if the obj is equal to the current otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Null or any other type gives false; for two identifiers the answer comes from
            // IsSameAs.
            if (obj is ParameterId t)
                return IsSameAs(t);

            return false;
        }

        public override int GetHashCode()
        {
            // Folds the pid and both response values into one int, e.g. pid 12 with first response
            // 1 and second 0 gives 12 + 65535 = 65547. Large terms can pass int.MaxValue, as 9 ×
            // 248187342 = 2233686078; under C#'s default unchecked arithmetic that wraps instead
            // of throwing.
            return Pid + FirstResponseInByte * 65535 + 
                SecondResponseInByte * 248187342;
        }


        public int CompareTo(object obj)
        {
            // Orders by GetSortKey of each side; null or a non-identifier returns 1, so this
            // instance sorts after it.
            if (obj is ParameterId t)
                return GetSortKey(this).CompareTo(GetSortKey(t));

            return 1;
        }
    }


    /// <summary>
    /// Holds a status text.
    /// </summary>
    public partial class StatusText
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _stringValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _flag;

        internal StatusText(string stringValue, bool flag = false)
        {
            _stringValue = stringValue;
            _flag = flag;
        }

        public override string ToString() => Text;
    }


    /// <summary>
    /// Groups items by <see cref="ParameterId"/>.
    /// </summary>
    public class LookupMultiMap<T> : IEnumerable<KeyValuePair<ParameterId, List<T>>>
    {
        /// <summary>
        /// Gets the distinct items of all pairs
        /// flattened.
        /// </summary>
        internal IEnumerable<T> AllValues => 
            new HashSet<T>(_data.SelectMany(p => p.Value));

        /// <summary>
        /// Gets the count of pairs.
        /// </summary>
        public int KeyCount => _data.Count;

        /// <summary>
        /// Keys match by ParameterId.Equals and GetHashCode. AllValues builds a new HashSet on
        /// every read: after AddItem(k, a), AddItem(k, b) and AddItem(j, a), KeyCount is 2 and
        /// AllValues yields a and b once each.
        /// </summary>
        readonly Dictionary<ParameterId, List<T>> _data =
            new Dictionary<ParameterId, List<T>>();

        /// <summary>
        /// Adds an item to the structure.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="item">The item.</param>
        internal void AddItem(ParameterId key, T item)
        {
            // The first item for a key creates and registers its list; later items append to it.
            // Duplicate items are kept, and a null key makes the dictionary throw.
            if (!_data.TryGetValue(key, out var res))
            {
                res = new List<T>();
                _data.Add(key, res);
            }
            
            res.Add(item);
        }

        /// <summary>
        /// Determines if the given <paramref name="item"/> is contained.
        /// </summary>
        /// <param name="item">The item to check with</param>
        /// <returns>true if the given <paramref name="item"/> is contained, else false.</returns>
        internal bool ContainsValue(T item)
        {
            // Scans every list until a match, so cost grows with the total item count; an empty
            // map returns false.
            foreach(var pair in _data)
            {
                if (pair.Value.Contains(item))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if the given <paramref name="key"/>
        /// contains the given <paramref name="item"/>
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="item">The item to check with</param>
        /// <returns>true if the given <paramref name="key"/>
        /// contains the given <paramref name="item"/> else otherwise.</returns>
        internal bool ContainsItem(ParameterId key, T item)
        {
            return _data.TryGetValue(key, out var value) && value.Contains(item);
        }

        /// <summary>
        /// Attempts to get the items at the given <paramref name="key"/>
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="result">[Out] The result.</param>
        /// <returns>true if able to get, else false.</returns>
        internal bool TryGetItems(ParameterId key, out List<T> result) => _data.TryGetValue(key, out result);


        /// <summary>
        /// Adds the given <see cref="IEnumerable{T}"/> of data.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="data">The data.</param>
        internal void AddItems(ParameterId key, IEnumerable<T> data)
        {
            // The list is registered before AddRange runs, so null data throws only after an empty
            // list is stored for a new key; an empty sequence also leaves that empty list behind.
            if (!_data.TryGetValue(key, out var res))
            {
                res = new List<T>();
                _data.Add(key, res);
            }

            res.AddRange(data);
        }

        /// <summary>
        /// Yields the live lists, not copies; adding a new key while enumerating makes the
        /// dictionary enumerator throw.
        /// </summary>
        public IEnumerator<KeyValuePair<ParameterId, List<T>>> GetEnumerator() =>
            _data.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }


    /// <summary>
    /// Holds a set of unique names.
    /// </summary>
    internal class UniqueNameSet
    {
        /// <summary>
        /// Uses the default string comparer, so names differing only in case count as distinct.
        /// </summary>
        HashSet<string> _names = new HashSet<string>();
    }
}
