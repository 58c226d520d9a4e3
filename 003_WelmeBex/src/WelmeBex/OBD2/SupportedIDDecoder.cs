using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// A generic method to decode the PID byte arrays.
    /// </summary>
    internal class SupportedIDDecoder<T>
    {
        /// <summary>
        /// T must be an enum type, because Enum.ToObject throws otherwise. A number with no
        /// matching member is still cast and added.
        /// </summary>
        private static void AddSupportedItemToList(List<T> supported, int itemNumber)
        {
            T item = (T)Enum.ToObject(typeof(T), itemNumber);
            supported.Add(item);
        }
    }

    /// <summary>
    /// A specific method to decode the supported PIDs.
    /// </summary>
    internal class SupportedPIDDecoder : SupportedIDDecoder<PID>
    {
    }

    /// <summary>
    /// A specific method to decode the TID08 SupportIDs.
    /// </summary>
    internal class SupportedTID08Decoder : SupportedIDDecoder<TID08>
    {
    }

    /// <summary>
    /// A specific method to decode the TID SupportIDs.
    /// </summary>
    internal class SupportedTIDDecoder : SupportedIDDecoder<TID>
    {
    }
}
