/*
 * Delegate type that decodes raw bytes into a list of TID values.
 */
using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal delegate List<TID> TIDDecoderDelegate(ReadOnlySpan<byte> bytes);
}
