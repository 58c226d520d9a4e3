/*
 * A data connection opened on a path, plus helpers. Three texts are read once from ResourceLookup.
 * A comparer treats RangeValue items as equal when their aaxo matches. Reader classes turn a
 * stored byte array back into text in ToString. Each reader XORs every byte with its key and
 * decodes a fixed window of the result as UTF-8, so only the bytes from start up to start plus
 * length matter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using App.Core;

namespace Storage.Records
{
    internal class KeyedSource : Data.ConnectionBase
    {
        private static readonly string firstText;
        private static readonly string secondText;
        private static readonly string thirdText;
        internal KeyedSource(string path) : base(path)
        {
        }
        /// <summary>
        /// A static constructor runs once, before the first use of KeyedSource, so the texts are
        /// fetched a single time. If a lookup throws, every later use of the type fails with
        /// TypeInitializationException.
        /// </summary>
        static KeyedSource()
        {
            firstText = (string)ResourceLookup.akkw();
            secondText = (string)ResourceLookup.alzl();
            thirdText = (string)ResourceLookup.alzm();
        }
        internal class KeyComparer : IEqualityComparer<Models.RangeValue>
        {
            public bool Equals(Models.RangeValue left, Models.RangeValue right)
            {
                return left.aaxo == right.aaxo;
            }
            /// <summary>
            /// Returning aaxo keeps hashing in step with Equals, so items with the same aaxo
            /// collapse to one in Distinct or a HashSet.
            /// </summary>
            public int GetHashCode(Models.RangeValue value)
            {
                return value.aaxo;
            }
        }
        private class TextTables
        {
            private static readonly string tableText;
            static TextTables() => tableText = (string)ResourceLookup.ajff();
            internal class TextReaderAlpha
            {
                /// <summary>
                /// The whole array is transformed first and GetString then picks the window. The
                /// XOR of two values below 256 fits the byte cast without loss.
                /// </summary>
                public override string ToString() => Encoding.UTF8.GetString((from b in data select (byte)(b ^ key)).ToArray(), start, length);
                private readonly byte[] data = new byte[]
                {
                  0x67,
                  0x1f,
                  0x66,
                  0x1c,
                  0x66,
                  0x8,
                  0x38,
                  0x17,
                  0x16,
                  0xb,
                  0x30,
                  0x71,
                  0x27,
                  0x8,
                  0x6d,
                  0x13,
                  0xa,
                  0x5,
                  0x21,
                  0x6f,
                };
                /// <summary>
                /// The window covers bytes 5 to 16 of the 20, so the other eight are skipped.
                /// </summary>
                private static readonly int start = 5;
                private static readonly int length = 12;
                private static readonly int key = 82;
            }
            internal class TextReaderBeta
            {
                public override string ToString() => Encoding.UTF8.GetString((from b in data select (byte)(b ^ key)).ToArray(), start, length);
                private readonly byte[] data = new byte[]
                {
                  0x83,
            0x93,
            0x87,
            0xbb,
            0xdb,
            0x9b,
            0x96,
                  0xa2,
                  0xd7,
            0xdb,
            0x9e,
            0x8a,
            0xa0,
            0x81,
            0x90,
            0xd5,
                };
                /// <summary>
                /// The window covers bytes 1 to 12 of the 16, so the first byte and the last three
                /// are skipped.
                /// </summary>
                private static readonly int start = 1;
                private static readonly int length = 12;
                private static readonly int key = 227;
            }
            internal class TextReaderGamma
            {
                public override string ToString() => Encoding.UTF8.GetString((from b in data select (byte)(b ^ key)).ToArray(), start, length);
                private readonly byte[] data = new byte[]
                {
                    0x04, 0x2a, 0x3b, 0x26, 0x27, 0x1f, 0x00, 0x1a,
                    0x52, 0x0b, 0x0b, 0x20, 0x21, 0x28, 0x2e, 0x1e,
                    0x19, 0x09, 0x28, 0x08
                };
                private static readonly int start = 5;
                private static readonly int length = 14;
                private static readonly int key = 106;
            }
        }
    }
}
