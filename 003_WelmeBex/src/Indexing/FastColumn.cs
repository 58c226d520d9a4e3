/*
 * Builds a one-pass index over a page's property rows. EntryIndex reads the PageRecord's RowList
 * once in its constructor and keeps three things: the named values by key, whether any marker row
 * exists, and the first primary row. NameKey compares and hashes its two strings without regard to
 * case. The blob and tag records map plain rows to their tables.
 */
namespace Indexing
{
    using System.Collections.Generic;
    using Descriptors;
    
    internal class EntryIndex
    {
        private readonly PageRecord page;
        
        /// <summary>
        /// Maps the Key of each Named row to its Value.
        /// </summary>
        private readonly Dictionary<long, string> names;
        
        /// <summary>
        /// Becomes true as soon as any row of kind Marker is seen. One marker is enough, and more
        /// change nothing.
        /// </summary>
        private readonly bool hasMarker;
        
        /// <summary>
        /// Holds the first Primary row in RowList order; any later Primary rows are ignored.
        /// </summary>
        private readonly PropertyEntry primaryEntry;
        
        internal EntryIndex(PageRecord p)
        {
            page = p;
            // When RowList is null or empty, names and primaryEntry stay null and hasMarker stays
            // false, so anything that reads them must handle that case.
            if (((page.RowList != null) 
                        && (0 < page.RowList.Length)))
            {
                // The capacity is set to the whole RowList length. That is an upper bound, since
                // only Named rows are added.
                names = new Dictionary<long, string>(page.RowList.Length);
                foreach (var x in page.RowList)
                {
                    if ((x.Kind == EntryKind.Named))
                    {
                        // Add throws ArgumentException when two Named rows share a Key, so a page
                        // with two Named rows of Key 7 fails in this constructor.
                        names.Add(x.Key, x.Value);
                        // Each continue gives a row exactly one kind. Rows of any kind not tested
                        // here fall through and are skipped.
                        continue;
                    }
                    if ((x.Kind == EntryKind.Marker))
                    {
                        hasMarker = true;
                        continue;
                    }
                    if (((x.Kind == EntryKind.Primary) 
                                && (primaryEntry == null)))
                    {
                        // Given Primary rows A and then B, the null check leaves primaryEntry as
                        // A.
                        primaryEntry = x;
                    }
                }
            }
        }
    }
}

namespace Descriptors
{
    using System;
    using App.Core;
    
    [TableMap(SqlFragments.TableKind.NameKeys)]
    public partial class NameKey
    {
        /// <summary>
        /// Equals and GetHashCode below look only at OperationId and SubsystemState, so any other
        /// stored value plays no part in comparing two keys.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
        
        public override string ToString()
        {
            return OperationId;
        }
        
        public override bool Equals(object obj)
        {
            var temp = obj as NameKey;
            if ((temp != null))
            {
                // Both strings are compared ordinally, ignoring case, so a key of ab and X equals
                // one of AB and x. Anything that is not a NameKey, null included, is unequal.
                return (string.Equals(OperationId, temp.OperationId, StringComparison.OrdinalIgnoreCase) && string.Equals(SubsystemState, temp.SubsystemState, StringComparison.OrdinalIgnoreCase));
            }
            else return false;
        }
        
        public override int GetHashCode()
        {
            // Lower-casing both parts gives keys that are equal when case is ignored the same
            // hash, which keeps hashing consistent with Equals. The separator from ResourceLookup
            // sits between the two parts.
            return ((OperationId.ToLowerInvariant() + (string)ResourceLookup.NameKeySeparator() + SubsystemState.ToLowerInvariant()).GetHashCode());
        }
    }
    
    [TableMap(SqlFragments.TableKind.BlobRecords)]
    public class BlobRecord
    {
        /// <summary>
        /// A blob row holds two numbers, two strings, a further number and one byte array, which is
        /// kept whole as a single value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] data;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
    }
    
    [TableMap(SqlFragments.TableKind.TagRecords)]
    public class TagRecord
    {
        /// <summary>
        /// A tag row is just one number and one string.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;
    }
}
