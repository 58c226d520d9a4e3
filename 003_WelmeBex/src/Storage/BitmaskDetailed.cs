/*
 * Writes a bitmask as text. It starts with two header parts formatted from admx and admy, then
 * adds one part per index telling whether IsBitSet holds. For each set index it also lists the bit
 * positions 0 to 7 for which nku returns true, between the ajro and ajrp strings. Every format and
 * separator string comes from ResourceLookup.
 */
using System.Text;

using App.Core;

namespace Storage
{
    internal class BitmaskDetailed : Bitmask
    {
        internal BitmaskDetailed(int identifier, ushort code, int count, byte[] bits) : base(identifier, code, count, bits)
        {
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(string.Format((string)ResourceLookup.aklp(), (object)admx));
            builder.Append(string.Format((string)ResourceLookup.aklq(), (object)admy));
            for (int index = 0; index < count; index++)
            {
                bool isSet = IsBitSet(index);
                builder.Append(string.Format((string)ResourceLookup.aklr(), (object)index, (object)isSet));
                if (isSet)
                {
                    // Suppresses the ajfe separator before the first listed bit. If nku holds only
                    // for bits 1 and 5, the list reads 1, ajfe, 5, with nothing before 1.
                    bool first = true;
                    builder.Append((string)ResourceLookup.ajro());
                    for (int bit = 0; bit < 8; bit++)
                    {
                        // Bits for which nku is false are skipped, so a set index where nku holds
                        // for no bit gets an empty list between ajro and ajrp.
                        if (!nku(index, bit))
                        {
                            continue;
                        }
                        if (!first)
                        {
                            builder.Append((string)ResourceLookup.ajfe());
                        }
                        builder.Append(bit.ToString());
                        first = false;
                    }
                    builder.Append((string)ResourceLookup.ajrp());
                }
                // Puts ahct only between entries, never after the last. With count 0, only the two
                // header parts are written.
                if (index != count - 1)
                {
                    builder.Append((string)ResourceLookup.ahct());
                }
            }
            return builder.ToString();
        }
    }
}
