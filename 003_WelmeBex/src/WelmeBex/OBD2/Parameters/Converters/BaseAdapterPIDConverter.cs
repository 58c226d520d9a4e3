/*
 * Base for converters that work on an adapter's text reply. Convert turns the bytes into a string
 * with ASCII decoding and passes it, with the time stamp, to the subclass's convertCore. It then
 * sets the caller's unit system on the result that comes back.
 */
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract class BaseAdapterPIDConverter : PIDConverter
    {
        /// <summary>
        /// Passes 0 as both the expected and the minimum length, since replies have no fixed size.
        /// </summary>
        protected BaseAdapterPIDConverter()
            : base(0, 0)
        {
        }

        internal override bool IsVariableLength => true;

        protected abstract PIDResult convertCore(string hex, DateTime timeStamp);

        /// <summary>
        /// The adapter's answer arrives as its text, one character a byte.
        /// </summary>
        public override PIDResult Convert(ReadOnlySpan<byte> data, DateTime time, UnitSystem unitSystem, ConverterOptions options)
        {
            PIDResult result = this.convertCore(System.Text.Encoding.ASCII.GetString(data), time);
            result.UnitSystem = unitSystem;
            return result;
        }
    }
}
