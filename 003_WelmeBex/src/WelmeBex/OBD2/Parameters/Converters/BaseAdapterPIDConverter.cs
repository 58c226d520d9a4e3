using WelmeBex.OBD2.Parameters.Responses;
using System;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Adapter converters receive the raw hex text rather than decoded bytes.
    /// </summary>
    internal abstract class BaseAdapterPIDConverter : PIDConverter
    {
        protected abstract PIDResult convertCore(string hex, DateTime timeStamp);
    }
}
