using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Holds every response to one request; responses[0] is the main one.
    /// </summary>
    public partial class PIDResult
    {
        #region Fields

        private readonly GenericPIDResponse[] responses;

        #endregion

        #region Methods

        #region Internal

        /// <summary>
        /// Write-only; it changes only PIDResponse entries, since other responses have no units.
        /// </summary>
        internal UnitSystem UnitSystem
        {
            set
            {
                foreach (GenericPIDResponse response in this.responses)
                {
                    if (response is PIDResponse r)
                    {
                        r.UnitSystem = value;
                    }
                }
            }
        }

        #endregion
        #endregion
        #region Properties

        #region Public

        public GenericPIDResponse[] Responses => this.responses;

        /// <summary>
        /// Gets the processed response for this result.
        /// </summary>
        public GenericPIDResponse Response => this.responses[0];

        /// <summary>
        /// Gets the processed response for this result as a <see cref="PIDResponse"/>
        /// </summary>
        public PIDResponse PIDResponse => (PIDResponse)this.responses[0];

        /// <summary>
        /// Retrieves the value of the response
        /// </summary>
        public GenericPIDResponse this[int index] => this.Responses[index];

        /// <summary>
        /// Gets the number of responses in the collection.
        /// </summary>
        public int Count => this.responses.Length;

        #endregion
        #endregion
    }
}
