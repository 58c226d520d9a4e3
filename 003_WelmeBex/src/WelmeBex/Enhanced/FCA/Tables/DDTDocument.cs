using WelmeBex.Enhanced.Common.Tables;
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// Represents a DDT document index object
    /// </summary>
    public class DDTDocument
    {
        #region Database data members: MUST BE CONSISTENT

        /// <summary>
        /// <para>Id of document</para>
        /// Also acts as a reference key for search/relation purposes -
        /// should be viewed combined with <see cref="Protocol"/>
        /// to select different document based on protocol
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Publically known name of ECU
        /// Also acts as a reference key for search/relation purposes -
        /// should be viewed combined with <see cref="Id"/> and <see cref="Protocol"/>
        /// to select different document based on protocol
        /// </summary>
        [Preserve(Conditional = true)]
        public string Name { get; set; }

        /// <summary>
        /// Starting model year release for which this document is applicable
        /// </summary>
        [Preserve(Conditional = true)]
        public int ModelYearRelease { get; set; }

        /// <summary>
        /// ECU transmit protocol
        /// </summary>
        [Preserve(Conditional = true)]
        public FcaApplicationProtocol Protocol { get; set; }

        /// <summary>
        /// ECU acronym
        /// </summary>
        [Ignore]
        [Preserve(Conditional = true)]
        public string EcuAcronym { get; set; }

        /// <summary>
        /// Stored id of the acronym; EcuAcronym itself is ignored by the database and must be
        /// filled from this id after loading.
        /// </summary>
        [Preserve(Conditional = true)]
        public int EcuAcronymId { get; set; }

        /// <summary>
        /// Variant and DiagnosticVersion together pick the document for a module, the same pairing
        /// ModuleIdentification holds as Variant and Version; ISOCodeCombined is derived state and
        /// is not stored, so it is rebuilt whenever ISOCode is assigned.
        /// </summary>
        [Preserve(Conditional = true)]
        public int Variant { get; set; }

        /// <summary>
        /// Diagnostic version of document
        /// </summary>
        [Preserve(Conditional = true)]
        public int DiagnosticVersion { get; set; }

        /// <summary>
        /// ISO TP code represented as array of bytes
        /// </summary>
        [Preserve(Conditional = true)]
        public byte[] ISOCode
        {
            get => isoCode;
            set
            {
                isoCode = value;
                ISOCodeCombined = CombineIsoCode(value);
            }
        }

        private byte[] isoCode;

        private static ulong CombineIsoCode(byte[] code)
        {
            ulong combined = 0;
            if (code == null)
                return combined;
            foreach (var b in code)
                combined = (combined << 8) | b;
            return combined;
        }

        /// <summary>
        /// Minor version of document
        /// </summary>
        [Preserve(Conditional = true)]
        public byte MinorVersion { get; set; }

        #endregion

        #region Non-database fields

        /// <summary>
        /// Returns new string intended to be used in comparisons; this property will turn each alphabetic character
        /// to different deterministic but not distinctive character since this might be used in comparisons
        /// This is a workaround to avoid database index and materialized key-value relation data structures
        /// to enforce uniqueness by case sensitivity for each character; instead this property can be used for queries
        /// which will return what client want and the client will compare these returned items
        /// (therefore performing additional step) in case sensitive way with this property; this means additional slight overhead on comparisons
        /// which will be quite faster with additional flexibility added to this feature
        /// </summary>
        [Ignore]
        public string ComparableEcuAcronym { get; }

        /// <summary>
        /// ISO TP code combined within one ulong value
        /// </summary>
        [Ignore]
        public ulong ISOCodeCombined { get; private set; }

        /// <summary>
        /// Buses of this document
        /// </summary>
        [Ignore]
        public DDTDocumentBus[] Buses { get; set; }

        #endregion
    }
}
