using WelmeBex.OBD2.Parameters.Parser;
using WelmeBex.OBD2.Parameters.Responses;
using System;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Subclasses turn the response bytes into a result, stamped with the time they were given.
    /// </summary>
    internal abstract class BaseConverter : PIDConverter
    {
        protected abstract PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options);
    }
}
