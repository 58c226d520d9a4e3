using WelmeBex.OBD2.Parameters.Parser;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Subclasses turn the response bytes into a result, stamped with the time they were given.
    /// </summary>
    internal abstract class BaseConverter : PIDConverter
    {
        protected BaseConverter(int expectedDataLength)
            : this(expectedDataLength, expectedDataLength)
        {
        }

        protected BaseConverter(int expectedDataLength, int minAllowedDataLength)
            : base(expectedDataLength, minAllowedDataLength)
        {
        }

        protected abstract PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options);

        /// <summary>
        /// Checks the length, decodes, and shows every response of the result in the unit system.
        /// </summary>
        public override PIDResult Convert(ReadOnlySpan<byte> data, DateTime time, UnitSystem unitSystem, ConverterOptions options)
        {
            this.errorCheckDataSize(data);
            PIDResult result = this.convertCore(data, time, options ?? ConverterOptions.Default);
            result.UnitSystem = unitSystem;
            return result;
        }

        /// <summary>
        /// A result of one numeric response for each PID, read in order from the values.
        /// </summary>
        protected PIDResult Numeric(DateTime timeStamp, params (PID Pid, double Value)[] values)
        {
            var responses = new GenericPIDResponse[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                responses[i] = new PIDResponse(values[i].Pid, timeStamp, values[i].Value);
            }
            return new PIDResult(responses);
        }
    }
}
