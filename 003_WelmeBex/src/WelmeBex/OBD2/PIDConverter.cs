using System;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Base for converters that decode a fixed-length payload; the length is fixed when the
    /// converter is constructed.
    /// </summary>
    internal abstract partial class PIDConverter
    {
        public PIDConverter(int expectedDataLength)
            : this(expectedDataLength, expectedDataLength)
        {
        }

        public PIDResult Convert(byte[] data, DateTime timeStamp, UnitSystem unitSystem)
        {
            return this.Convert(data, timeStamp, unitSystem, ConverterOptions.Default);
        }

        /// <summary>
        /// Must run before indexing into data. A wrong length throws OBDException, whose message
        /// gives the actual and expected lengths; a variable-length converter takes any length
        /// from MinAllowedDataLength up to ExpectedDataLength.
        /// </summary>
        protected void errorCheckDataSize(ReadOnlySpan<byte> data)
        {
            bool allowed = this.IsVariableLength
                ? data.Length >= this.minAllowedDataLength && data.Length <= this.expectedDataLength
                : data.Length == this.expectedDataLength;
            if (!allowed)
                throw new OBDException(string.Format(InvalidPIDResponse, data.Length, this.expectedDataLength));
        }

        private const string InvalidPIDResponse = "The PID response holds {0} data bytes where {1} were expected.";
    }
}
