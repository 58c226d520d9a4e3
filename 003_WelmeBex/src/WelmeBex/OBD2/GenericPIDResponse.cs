/*
 * Gives every PID response its PID, timestamp and raw numeric value at construction. It also
 * provides a ToXml hook that writes nothing unless overridden, and two ways to overwrite the
 * timestamp later.
 */
using System;
using System.Xml;
using System.Globalization;

namespace WelmeBex.OBD2.Parameters.Responses
{
    public abstract partial class GenericPIDResponse
    {

        internal GenericPIDResponse(PID pid, DateTime timeStamp, double numericValue)
        {
            this.pid = pid;
            this.Time = timeStamp;
            this.NumericValue = numericValue;
        }


        public virtual void ToXml(XmlWriter writer, CultureInfo cultureInfo) { }

        /// <summary>
        /// Copies only Time, not the value. A null argument throws NullReferenceException.
        /// </summary>
        public void SetTimeFrom(GenericPIDResponse pidResponse)
        {
            this.Time = pidResponse.Time;
        }

        public void SetTimeFrom(DateTime time)
        {
            this.Time = time;
        }
    }
}
