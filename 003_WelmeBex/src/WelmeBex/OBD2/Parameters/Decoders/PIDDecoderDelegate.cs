/*
 * Delegate type that decodes raw bytes into a list of PIDs.
 */
using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal delegate List<PID> PIDDecoderDelegate(ReadOnlySpan<byte> bytes);
}
