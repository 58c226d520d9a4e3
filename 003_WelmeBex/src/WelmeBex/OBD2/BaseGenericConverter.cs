using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Same abstract byte-array contract as BaseConverter, declared on a separate hierarchy.
    /// </summary>
    internal abstract class BaseGenericConverter : PIDConverter
    {
        /// <summary>
        /// Performs the actual conversion logic.
        /// </summary>
        /// <param name="data">Byte representation of the PID data.</param>
        /// <param name="timeStamp">The timestamp the data was read at.</param>
        /// <returns>The PIDResult instance encapsulating all information for the converted data.</returns>
        protected abstract PIDResult convertCore(byte[] data, DateTime timeStamp);
    }
}
