/*
 * A message whose payload is text rather than bytes, sent with an OBD header.
 */
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Messages
{
    internal class StringMessage : Message
    {
        private readonly OBDHeader header;
        private readonly string payload;

        internal OBDHeader Header { get; }

        internal string Payload { get; }
    }
}
