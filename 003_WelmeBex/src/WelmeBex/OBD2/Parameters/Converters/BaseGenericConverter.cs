using WelmeBex.OBD2.Parameters.Responses;
using System;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Generic converters decode from bytes and may also take converter options.
    /// </summary>
    internal abstract class BaseGenericConverter : PIDConverter
    {
        protected abstract PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options);
    }
}
