using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters.Decoders
{
    /// <summary>
    /// Turns a 32-bit support bitmap into a list of IDs, which may be PIDs, info types, ints or
    /// enum values.
    /// </summary>
    public class SupportedIDDecoder<T>
    {
        public static List<T> GetSupportedIDs(uint value, int offset)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(value, offset);
        }

        public static List<T> GetSupportedIDs(ReadOnlySpan<byte> response, int offset)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, offset);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs0(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 0);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs1(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 32);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs2(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 64);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs3(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 96);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs4(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 128);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs5(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 160);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs6(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 192);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs7(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 224);
        }

        /// <summary>
        /// Decodes 32-bit value into a collection of supported PIDs
        /// </summary>
        public static List<T> GetSupportedIDs8(ReadOnlySpan<byte> response)
        {
            return SupportedIDDecoder<T>.getSupportedIDs(response, 256);
        }

        private static List<T> getSupportedIDs(ReadOnlySpan<byte> response, int offset)
        {
            // Responses shorter than four bytes yield an empty list rather than an error, and any
            // bytes past the fourth are ignored.
            if (response.Length >= 4)
            {
                // Reads the first four bytes big-endian into one word, e.g. 80 00 00 01 becomes
                // 0x80000001.
                uint value = (uint)((int)response[0] * 16777216 + (int)response[1] * 65536 + (int)response[2] * 256 + (int)response[3]);
                return SupportedIDDecoder<T>.getSupportedIDs(value, offset);
            }

            return new List<T>(0);
        }

        private static List<T> getSupportedIDs(uint value, int offset)
        {
            List<T> supportedIDs = new List<T>();
            // Starts at the top bit, because the most significant bit maps to the first ID in the
            // window.
            uint mask = 2147483648u;

            for (int i = 0; i < 32; i++)
            {
                if ((value & mask) != 0)
                {
                    // IDs are 1-based, so bit i gives ID i+1+offset, e.g. the top bit at offset 32
                    // gives ID 33.
                    int id = i + 1 + offset;
                    SupportedIDDecoder<T>.AddSupportedItemToList(supportedIDs, id);
                }

                mask >>= 1;
            }

            return supportedIDs;
        }

        private static void AddSupportedItemToList(List<T> list, int id)
        {
            // A single ID can match several SAE PIDs, so the lookup steps an index until it
            // returns the default value, and every match is added.
            if (typeof(T) == typeof(PID))
            {
                int i = 0;
                SAEPID saePid;

                do
                {
                    saePid = SAEPIDs.Locate(PID.SAE, id, i);

                    if (saePid != default(SAEPID))
                    {
                        list.Add((T)(object)saePid);
                    }

                    i++;
                }
                while (saePid != default(SAEPID));
            }
            else if (typeof(T) == typeof(InfoType))
            {
                InfoType infoType = InfoTypes.Instance.Locate(id);

                // Info types not found in the table are skipped without adding anything.
                if (infoType != default(InfoType))
                {
                    list.Add((T)(object)infoType);
                }
            }
            else if (((object)list as List<int>) != null)
            {
                ((object)list as List<int>).Add(id);
            }
            else
            {
                // Any other type is treated as an enum and built from the ID, even when the enum
                // does not define that value.
                list.Add((T)Enum.ToObject(typeof(T), id));
            }
        }
    }
}
