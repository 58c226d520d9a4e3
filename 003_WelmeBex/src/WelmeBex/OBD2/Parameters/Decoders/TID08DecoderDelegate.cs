/*
 * Delegate type that decodes raw bytes into a list of TID08 values.
 */
using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal delegate List<TID08> TID08DecoderDelegate(ReadOnlySpan<byte> bytes);
}
