using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Base for converters that take PID data as a string rather than as raw bytes.
    /// </summary>
    internal abstract class BaseAuxiliaryPIDConverter : PIDConverter
    {
        #region Commands

        /// <summary>
        /// Performs the actual conversion logic.
        /// </summary>
        /// <param name="data">String representation of the PID data.</param>
        /// <param name="timeStamp">The timestamp the data was read at.</param>
        /// <returns>The PIDResult instance encapsulating all information for the converted data.</returns>
        protected abstract PIDResult convertCore(string data, DateTime timeStamp);

        #endregion
    }
}
