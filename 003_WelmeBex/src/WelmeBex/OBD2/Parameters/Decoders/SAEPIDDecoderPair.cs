/*
 * Pairs an SAEPID with a PIDDecoderDelegate and exposes both through read-only properties.
 */
namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal class SAEPIDDecoderPair
    {
        internal SAEPID PID
        {
            get;
        }

        internal PIDDecoderDelegate Decoder
        {
            get;
        }

        private readonly SAEPID pid;

        private readonly PIDDecoderDelegate decoder;
    }
}
