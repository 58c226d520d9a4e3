using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Base for converters that decode a fixed-length payload; the length is fixed when the
    /// converter is constructed.
    /// </summary>
    internal abstract class PIDConverter
    {
        private int expectedDataLength;
        internal int ExpectedDataLength { get { return expectedDataLength; } }
        public PIDConverter(int expectedDataLength) {
                this.expectedDataLength = expectedDataLength;
        }

        public abstract PIDResult Convert(byte[] data, DateTime timeStamp, UnitSystem unitSystem);

        internal abstract GenericPIDResponse Convert(PID pid, DateTime timeStamp, double value, UnitSystem unitSystem);

        /// <summary>
        /// Must run before indexing into data. A wrong length throws OBDException, whose message
        /// gives the actual and expected lengths.
        /// </summary>
        protected void errorCheckDataSize(byte[] data)
        {
            // A null array throws NullReferenceException here rather than OBDException.
            if (data.Length != expectedDataLength)            
                throw new OBDException(string.Format(Strings.InvalidPIDResponse, data.Length, expectedDataLength));
        }
    }
}
