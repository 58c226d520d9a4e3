/*
 * Base for converters that check the payload size and pass the bytes straight to the subclass's
 * convertCore. Unlike BaseConverter's Convert, it returns the subclass's result without assigning
 * the unitSystem argument to it.
 */
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract class BaseGenericConverter : PIDConverter
    {
        /// <summary>
        /// The expected length and the minimum length are the same value.
        /// </summary>
        protected BaseGenericConverter(int expectedDataLength)
            : base(expectedDataLength, expectedDataLength)
        {
        }

        protected abstract PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options);

        public override PIDResult Convert(ReadOnlySpan<byte> data, DateTime time, UnitSystem unitSystem, ConverterOptions options)
        {
            this.errorCheckDataSize(data);
            return this.convertCore(data, time, options ?? ConverterOptions.Default);
        }
    }
}
