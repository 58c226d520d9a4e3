using System;
using System.Xml;
using System.Globalization;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Common base for responses; it holds the PID, the timestamp and the raw numeric value.
    /// </summary>
    public abstract class GenericPIDResponse
    {
        protected PID pid;
        private DateTime time;
        private PIDResult pidResult;
        private double numericValue;

        internal GenericPIDResponse(PID pid, DateTime timeStamp, double numericValue)
        {
            this.pid = pid;
            this.Time = timeStamp;
            this.NumericValue = numericValue;
        }

        public PID PID { get { return pid; } }
        public DateTime Time { get { return time; } private set { time = value; } }
        internal PIDResult Parent { set { pidResult = value; } }
        /// <summary>
        /// Write-only, so subclasses can set the raw value but not read it back through this
        /// member.
        /// </summary>
        protected double NumericValue { set { numericValue = value; } }

        public virtual void ToXml(XmlWriter writer, CultureInfo cultureInfo) { }

        /// <summary>
        /// Copies only the timestamp and leaves the PID and the value unchanged.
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
