using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Pairs the first supported-PIDs bitmap PID with its decoder; each getter builds a new decoder
    /// on every read.
    /// </summary>
    internal class SupportedPIDs0Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs0; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs0Decoder(); }
        }
    }

    /// <summary>
    /// Same pairing for the next supported-PIDs bitmap; the numeric suffix selects which range of
    /// PIDs the bitmap covers.
    /// </summary>
    internal class SupportedPIDs1Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs1; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs1Decoder(); }
        }
    }

    /// <summary>
    /// Bitmap converter for the third range; PID and decoder suffixes must match or the bitmap is
    /// decoded against the wrong range.
    /// </summary>
    internal class SupportedPIDs2Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs2; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs2Decoder(); }
        }
    }

    /// <summary>
    /// Bitmap converter for the fourth range; keep the PID and decoder suffix identical.
    /// </summary>
    internal class SupportedPIDs3Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs3; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs3Decoder(); }
        }
    }

    /// <summary>
    /// Bitmap converter for the fifth range; keep the PID and decoder suffix identical.
    /// </summary>
    internal class SupportedPIDs4Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs4; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs4Decoder(); }
        }
    }

    /// <summary>
    /// Bitmap converter for the sixth range; keep the PID and decoder suffix identical.
    /// </summary>
    internal class SupportedPIDs5Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs5; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs5Decoder(); }
        }
    }

    /// <summary>
    /// Bitmap converter for the seventh range; keep the PID and decoder suffix identical.
    /// </summary>
    internal class SupportedPIDs6Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs6; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs6Decoder(); }
        }
    }

    /// <summary>
    /// Bitmap converter for the eighth range; keep the PID and decoder suffix identical.
    /// </summary>
    internal class SupportedPIDs7Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs7; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs7Decoder(); }
        }
    }

    /// <summary>
    /// Bitmap converter for the last range shown; keep the PID and decoder suffix identical.
    /// </summary>
    internal class SupportedPIDs8Converter : SupportedPIDsBaseConverter
    {
        internal override PID PID
        {
            get { return WelmeBex.OBD2.Parameters.PIDs.M1_SupportedPIDs8; }
        }

        internal override PIDDecoderDelegate Decoder
        {
            get { return new M1_SupportedPIDs8Decoder(); }
        }
    }
}
