/*
 * Maps an ECU acronym row to its name. GetModules uses Id to fill Module.EcuAcronym from Name.
 */
using WelmeBex.Enhanced.Common.Tables;
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    public class EcuAcronym
    {
        #region Fields

        int _id;
        string _name;

        #endregion

        #region Properties

        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string Name { get; set; }

        #endregion
    }
}
