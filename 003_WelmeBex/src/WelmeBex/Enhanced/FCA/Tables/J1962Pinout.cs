using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// Represents J1962 pinout supported configurations
    /// </summary>
    public class J1962Pinout
    {
        /// <summary>
        /// J1962 pinout no year limit end value
        /// </summary>
        public const int NoYearEndValue = -1;

        #region Database data members: MUST BE CONSISTENT

        /// <summary>
        /// J1962 pinout id
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Vehicle body style
        /// </summary>
        [Preserve(Conditional = true)]
        public string BodyStyle { get; set; }

        /// <summary>
        /// Year from configuration starts at; inclusive
        /// </summary>
        [Preserve(Conditional = true)]
        public int YearStart { get; set; }

        /// <summary>
        /// Year from configuration ends at; inclusive
        /// </summary>
        [Preserve(Conditional = true)]
        public int YearEnd { get; set; }

        /// <summary>
        /// Bus configuration
        /// </summary>
        [Preserve(Conditional = true)]
        public J1962PinoutConfiguration Configuration { get; set; }

        /// <summary>
        /// Connector pins of this configuration
        /// </summary>
        [Preserve(Conditional = true)]
        public int Pins { get; set; }

        #endregion
    }
}
