
namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Represents the abstract class for all kinds of PID responses, including numeric and nominal responses.
    /// </summary>
    public abstract partial class GenericPIDResponse
    {
        #region Fields

        /// <summary>
        /// Protected so subclasses can build descriptions from the PID.
        /// </summary>
        protected readonly PID pid;
        private DateTime time;
        private PIDResult parent;
        /// <summary>
        /// Raw value kept for internal maths, apart from unit conversion.
        /// </summary>
        private double numericValue;
        /// <summary>
        /// Used only when HasValueDescription is true.
        /// </summary>
        private string valueDescription;

        #endregion

        #region Properties

        #region Public

        /// <summary>
        /// Gets the underlying OBD-II PID being represented by the response. Note that this PID is presented out of scope
        /// to this object's parent.
        /// </summary>
        public PID PID { get => this.pid; }

        /// <summary>
        /// Gets the time at which the response was logged
        /// </summary>
        public DateTime Time { get => this.time; internal set => this.time = value; }

        /// <summary>
        /// Gets the PIDResult in which this PIDResponse resides
        /// </summary>
        public PIDResult Parent { get => this.parent; internal set => this.parent = value; }

        /// <summary>
        /// Gets the value represented as a double
        /// </summary>
        internal double NumericValue { get => this.numericValue; set => this.numericValue = value; }

        /// <summary>
        /// Gets or sets description of the value
        /// </summary>
        public virtual string ValueDescription { get => this.valueDescription; internal set => this.valueDescription = value; }

        /// <summary>
        /// Determines whether the response has a description for non-numeric responses.
        /// </summary>
        public virtual bool HasValueDescription { get => false; }
        #endregion
        #endregion
    }
}
