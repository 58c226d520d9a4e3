/*
 * Defines two SQLite table rows: a trouble code tied to a vehicle build and a module, and a
 * metadata row that pairs an Id with a text Value.
 */
using WelmeBex.Enhanced.Common;
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaDTC : IDescription
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int VehicleBuildId { get; set; }

        [Preserve(Conditional = true)]
        public int ModuleId { get; set; }

        [Preserve(Conditional = true)]
        public string Code { get; set; }

        [Preserve(Conditional = true)]
        public byte FailureTypeByte { get; set; }

        [Preserve(Conditional = true)]
        public int DescriptionId { get; set; }

        /// <summary>
        /// Not stored: only DescriptionId is persisted, so this stays null on a freshly read row
        /// until code sets it.
        /// </summary>
        [Ignore]
        public string Description { get; set; }

        [Preserve(Conditional = true)]
        public int ConditionId { get; set; }

        /// <summary>
        /// Ignored by the mapper in the same way as Description; ConditionId is the column the
        /// table keeps.
        /// </summary>
        [Ignore]
        public string Condition { get; set; }
    }

    public class MazdaDTCMetadata
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string Value { get; set; }
    }
}
