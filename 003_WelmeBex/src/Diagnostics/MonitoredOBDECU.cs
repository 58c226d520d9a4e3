/*
 * Two concrete frame types split their status slots between the DataFrame base and their own
 * fields: each passes seven chosen slots and its payload bytes to the base constructor and keeps
 * the rest. The base stores its seven slots in its own positional order, so the slot number a
 * caller passes is not the base position it lands in.
 */
using System.Diagnostics;

namespace Diagnostics
{
    /// <summary>
    /// A <see cref="DataFrame"/> with a three byte payload.
    /// </summary>
    public partial class ExtendedFrame : DataFrame
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot4;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot5;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot7;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot10;

        /// <summary>
        /// Of the eleven slots, 1, 2, 3, 6, 8, 9 and 11 go to the base in that order, so base slot
        /// 4 receives slot6 and base slot 7 receives slot11; 4, 5, 7 and 10 stay here. All slots
        /// share one type, so swapping two arguments still compiles. The payload is a new array
        /// holding the three bytes in argument order.
        /// </summary>
        internal ExtendedFrame(byte first, byte second, byte third, bool flag,
            TestStatus slot1, TestStatus slot2, TestStatus slot3, TestStatus slot4,
            TestStatus slot5, TestStatus slot6, TestStatus slot7, TestStatus slot8,
            TestStatus slot9, TestStatus slot10, TestStatus slot11) : base(flag, slot1,
            slot2, slot3, slot6, slot8, slot9, slot11,
            new byte[]{first, second, third})
        {
            _slot4 = slot4;
            _slot5 = slot5;
            _slot7 = slot7;
            _slot10 = slot10;
        }
    }


    /// <summary>
    /// A <see cref="DataFrame"/> with a five byte payload.
    /// </summary>
    public partial class LongFrame : DataFrame
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot4;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot5;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot6;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot7;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot8;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot10;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot11;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot14;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot16;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot17;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot18;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot19;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TestStatus _slot20;

        /// <summary>
        /// Of the twenty slots, 1, 2, 3, 9, 12, 13 and 15 go to the base, so base slot 4 receives
        /// slot9 and base slot 7 receives slot15; the other thirteen are stored below. The five
        /// payload bytes keep their argument order, first at index 0.
        /// </summary>
        internal LongFrame(byte first, byte second, byte third, byte fourth,
            byte fifth, bool flag, TestStatus slot1, TestStatus slot2,
            TestStatus slot3, TestStatus slot4, TestStatus slot5, TestStatus slot6,
            TestStatus slot7, TestStatus slot8, TestStatus slot9, TestStatus slot10,
            TestStatus slot11, TestStatus slot12, TestStatus slot13, TestStatus slot14,
            TestStatus slot15, TestStatus slot16, TestStatus slot17, TestStatus slot18,
            TestStatus slot19, TestStatus slot20) : base(flag, slot1, slot2, slot3,
            slot9, slot12, slot13, slot15, new byte[]{first, second, third, fourth, fifth})
        {
            _slot4 = slot4;
            _slot5 = slot5;
            _slot6 = slot6;
            _slot7 = slot7;
            _slot8 = slot8;
            _slot10 = slot10;
            _slot11 = slot11;
            _slot14 = slot14;
            _slot16 = slot16;
            _slot17 = slot17;
            _slot18 = slot18;
            _slot19 = slot19;
            _slot20 = slot20;
        }
    }
}
