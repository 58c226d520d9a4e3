/*
 * Provides two single-use sequences of NumberedEntry over an ItemCatalog. CatalogRangeIterator
 * yields forty-eight fixed handle properties of its owner, in order. Each object is both the
 * sequence and its cursor. GetEnumerator returns the same object when it is idle on the thread
 * that created it. Otherwise it returns a fresh copy bound to the same owner, so separate loops
 * never share a position. Reset throws, so a new pass must start from GetEnumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace App.Iteration
{
    public partial class ItemCatalog
    {
        private sealed partial class CatalogIterator : IEnumerable<NumberedEntry>, IEnumerable, IEnumerator<NumberedEntry>, IDisposable, IEnumerator
        {
            /// <summary>
            /// GetEnumerator reads this: -2 means the object is idle and may be reused as its own
            /// enumerator, after which it is set to 0.
            /// </summary>
            private int state;
            private NumberedEntry current;
            /// <summary>
            /// Thread that created the object; GetEnumerator reuses the object only on this thread.
            /// </summary>
            private int threadId;
            /// <summary>
            /// Catalog whose handles are read; it is copied onto every fresh iterator so all passes
            /// read the same catalog.
            /// </summary>
            public ItemCatalog owner;

            NumberedEntry IEnumerator<NumberedEntry>.Current
            {
                [DebuggerHidden]
                get => current;
            }

            [DebuggerHidden]
            void IEnumerator.Reset() => throw new NotSupportedException();

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get => current;
            }

            [DebuggerHidden]
            IEnumerator<NumberedEntry> IEnumerable<NumberedEntry>.GetEnumerator()
            {
                CatalogIterator iterator;
                // Reuse only an idle object on its own thread; otherwise a second loop would move
                // the first loop's cursor.
                if (state == -2 && threadId == Environment.CurrentManagedThreadId)
                {
                    state = 0;
                    iterator = this;
                }
                else
                {
                    iterator = new CatalogIterator(0);
                    iterator.owner = owner;
                }
                return iterator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<NumberedEntry>)this).GetEnumerator();
        }

        private sealed class CatalogRangeIterator : IEnumerable<NumberedEntry>, IEnumerable, IEnumerator<NumberedEntry>, IDisposable, IEnumerator
        {
            /// <summary>
            /// Number of handles ItemAt maps; MoveNext ends when the cursor reaches it.
            /// </summary>
            private const int ItemCount = 48;

            private int state;
            private NumberedEntry current;
            private int threadId;
            public ItemCatalog owner;

            [DebuggerHidden]
            public CatalogRangeIterator(int initialState)
            {
                // Starts at whatever state the caller passes; GetEnumerator passes 0, which is
                // ready to yield the first handle.
                state = initialState;
                threadId = Environment.CurrentManagedThreadId;
            }

            /// <summary>
            /// Sets -2, the idle mark, so a later GetEnumerator on the same thread restarts this
            /// object from 0 instead of allocating a new one.
            /// </summary>
            [DebuggerHidden]
            void IDisposable.Dispose() => state = -2;

            bool IEnumerator.MoveNext()
            {
                // A state outside 0..48, such as -1 after the end or -2 after Dispose, yields
                // nothing.
                int index = state;
                if (index < 0 || index > ItemCount)
                {
                    return false;
                }

                // Marked finished before reading, so if ItemAt throws, the cursor stays ended
                // instead of retrying the same index.
                state = -1;
                // A cursor of 48 means every handle was yielded, and state stays -1. For example,
                // after Handle089 at index 47 the state is 48, and the next call ends here.
                if (index == ItemCount)
                {
                    return false;
                }

                current = ItemAt(index);
                // Advance the cursor; after index 15, the next call reads index 16, which is
                // Handle050.
                state = index + 1;
                return true;
            }

            private NumberedEntry ItemAt(int index)
            {
                // Three runs of sixteen handles: 0-15 give Handle026-Handle041, 16-31 give
                // Handle050-Handle065, and 32-47 give Handle074-Handle089. For example, index 20
                // returns Handle054.
                switch (index)
                {
                    case 0: return owner.Handle026;
                    case 1: return owner.Handle027;
                    case 2: return owner.Handle028;
                    case 3: return owner.Handle029;
                    case 4: return owner.Handle030;
                    case 5: return owner.Handle031;
                    case 6: return owner.Handle032;
                    case 7: return owner.Handle033;
                    case 8: return owner.Handle034;
                    case 9: return owner.Handle035;
                    case 10: return owner.Handle036;
                    case 11: return owner.Handle037;
                    case 12: return owner.Handle038;
                    case 13: return owner.Handle039;
                    case 14: return owner.Handle040;
                    case 15: return owner.Handle041;
                    case 16: return owner.Handle050;
                    case 17: return owner.Handle051;
                    case 18: return owner.Handle052;
                    case 19: return owner.Handle053;
                    case 20: return owner.Handle054;
                    case 21: return owner.Handle055;
                    case 22: return owner.Handle056;
                    case 23: return owner.Handle057;
                    case 24: return owner.Handle058;
                    case 25: return owner.Handle059;
                    case 26: return owner.Handle060;
                    case 27: return owner.Handle061;
                    case 28: return owner.Handle062;
                    case 29: return owner.Handle063;
                    case 30: return owner.Handle064;
                    case 31: return owner.Handle065;
                    case 32: return owner.Handle074;
                    case 33: return owner.Handle075;
                    case 34: return owner.Handle076;
                    case 35: return owner.Handle077;
                    case 36: return owner.Handle078;
                    case 37: return owner.Handle079;
                    case 38: return owner.Handle080;
                    case 39: return owner.Handle081;
                    case 40: return owner.Handle082;
                    case 41: return owner.Handle083;
                    case 42: return owner.Handle084;
                    case 43: return owner.Handle085;
                    case 44: return owner.Handle086;
                    case 45: return owner.Handle087;
                    case 46: return owner.Handle088;
                    case 47: return owner.Handle089;
                    default: return null;
                }
            }

            NumberedEntry IEnumerator<NumberedEntry>.Current
            {
                [DebuggerHidden]
                get => current;
            }

            [DebuggerHidden]
            void IEnumerator.Reset() => throw new NotSupportedException();

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get => current;
            }

            [DebuggerHidden]
            IEnumerator<NumberedEntry> IEnumerable<NumberedEntry>.GetEnumerator()
            {
                CatalogRangeIterator iterator;
                // Same claiming rule as CatalogIterator: the idle object becomes its own
                // enumerator on its own thread; otherwise a new iterator starting at 0 shares the
                // owner.
                if (state == -2 && threadId == Environment.CurrentManagedThreadId)
                {
                    state = 0;
                    iterator = this;
                }
                else
                {
                    iterator = new CatalogRangeIterator(0);
                    iterator.owner = owner;
                }
                return iterator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<NumberedEntry>)this).GetEnumerator();
        }
    }
}
