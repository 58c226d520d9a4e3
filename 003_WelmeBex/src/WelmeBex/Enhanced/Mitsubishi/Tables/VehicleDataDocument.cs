using SQLite;

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    /// <summary>
    /// Represents document data of specific vehicle
    /// </summary>
    public class VehicleDataDocument
    {
        #region Database data members: MUST BE CONSISTENT
        /// <summary>
        /// Document id
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Vehicle to which this document belongs to
        /// </summary>
        [Preserve(Conditional = true)]
        public int VehicleId { get; set; }

        /// <summary>
        /// Additional vehicle features
        /// </summary>
        [Preserve(Conditional = true)]
        public string VehicleFeature { get; set; }

        /// <summary>
        /// DTC Type
        /// </summary>
        [Preserve(Conditional = true)]
        public string DtcType { get; set; }

        /// <summary>
        /// Vehicle diagnostic version
        /// </summary>
        [Preserve(Conditional = true)]
        public int DiagVersion { get; set; }

        /// <summary>
        /// This is the key we need to unlock access for
        /// </summary>
        [Preserve(Conditional = true)]
        public string SKey { get; set; }

        /// <summary>
        /// Contains payload of document
        /// </summary>
        [Preserve(Conditional = true)]
        public int DataDocumentId { get; set; }

        /// <summary>
        /// Module Id
        /// </summary>
        [Preserve(Conditional = true)]
        public int ModuleMetaDataId { get; set; }

        #endregion

        /// <summary>
        /// Full data of document
        /// </summary>
        [Ignore]
        public DataDocument DataDocument { get; set; }

        /// <summary>
        /// Module Name
        /// </summary>
        [Ignore]
        public string ModuleName { get; set; }

        /// <summary>
        /// Module Description
        /// </summary>
        [Ignore]
        public string ModuleDescription { get; set; }
    }
}
