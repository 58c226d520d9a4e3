/*
 * Pairs each SAE supported-PIDs PID, 0 through 8, with the SupportedPIDDecoder method of the same
 * number. The nine classes hold no logic of their own; SupportedPIDsBaseConverter uses the PID and
 * Decoder they return. The PID and the decoder must keep the same number, or a reply would be
 * decoded as a different range.
 */
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// SupportedPIDs0 is decoded by GetSupportedIDs0.
    /// </summary>
    internal class SupportedPIDs0Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs0; }
        }

        /// <summary>
        /// Returned as a PIDDecoderDelegate taken from the static method, so no decoder state is
        /// kept here.
        /// </summary>
        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs0; }
        }
    }

    /// <summary>
    /// Range 1: SupportedPIDs1 with GetSupportedIDs1.
    /// </summary>
    internal class SupportedPIDs1Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs1; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs1; }
        }
    }

    /// <summary>
    /// Range 2, with matching PID and decoder.
    /// </summary>
    internal class SupportedPIDs2Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs2; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs2; }
        }
    }

    /// <summary>
    /// Range 3.
    /// </summary>
    internal class SupportedPIDs3Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs3; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs3; }
        }
    }

    /// <summary>
    /// Range 4.
    /// </summary>
    internal class SupportedPIDs4Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs4; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs4; }
        }
    }

    /// <summary>
    /// Range 5.
    /// </summary>
    internal class SupportedPIDs5Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs5; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs5; }
        }
    }

    /// <summary>
    /// Range 6.
    /// </summary>
    internal class SupportedPIDs6Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs6; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs6; }
        }
    }

    /// <summary>
    /// Range 7.
    /// </summary>
    internal class SupportedPIDs7Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs7; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs7; }
        }
    }

    /// <summary>
    /// Range 8, the last range given a converter here.
    /// </summary>
    internal class SupportedPIDs8Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return PID.SAE.SupportedPIDs8; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return SupportedPIDDecoder.GetSupportedIDs8; }
        }
    }
}
