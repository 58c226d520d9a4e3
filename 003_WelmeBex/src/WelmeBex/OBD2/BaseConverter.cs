using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Base for converters that take PID data as raw bytes together with the time it was read.
    /// </summary>
    internal abstract class BaseConverter : PIDConverter
    {
        #region Commands 

        /// <summary>
        /// Performs the actual conversion logic.
        /// </summary>
        /// <param name="data">Byte representation of the PID data.</param>
        /// <param name="timeStamp">The timestamp the data was read at.</param>
        /// <returns>The PIDResult instance encapsulating all information for the converted data.</returns>
        protected abstract PIDResult convertCore(byte[] data, DateTime timeStamp);

        #endregion
    }
}
