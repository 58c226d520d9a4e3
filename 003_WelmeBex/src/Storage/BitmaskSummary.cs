/*
 * Writes a bitmask as text in the same layout as the detailed form: two header parts from admx and
 * admy, then one part per index. Each part shows only whether IsBitSet holds, with no list of bit
 * positions.
 */
using System.Text;

using App.Core;

namespace Storage
{
    internal class BitmaskSummary : Bitmask
    {
        internal BitmaskSummary(int identifier, ushort code, int count, byte[] bits) : base(identifier, code, count, bits)
        {
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(string.Format((string)ResourceLookup.aklp(), (object)admx));
            builder.Append(string.Format((string)ResourceLookup.aklq(), (object)admy));
            for (int index = 0; index < count; index++)
            {
                builder.Append(string.Format((string)ResourceLookup.aklr(), (object)index, (object)IsBitSet(index)));
                // Keeps ahct between entries only. With count 3 the body reads entry, ahct, entry,
                // ahct, entry, and with count 0 it is empty.
                if (index != count - 1)
                {
                    builder.Append((string)ResourceLookup.ahct());
                }
            }
            return builder.ToString();
        }
    }
}
