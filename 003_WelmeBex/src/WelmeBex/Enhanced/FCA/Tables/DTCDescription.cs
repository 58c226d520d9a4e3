using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// Represents DTC description value table that can be used as generalized of different DTC - <see cref="DTC"/>
    /// </summary>
    public class DTCDescription
    {
        #region Database data member: MUST BE CONSISTENT

        /// <summary>
        /// DTC description generic key
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// DTC description
        /// </summary>
        [Preserve(Conditional = true)]
        public string Description { get; set; }

        #endregion
    }
}
