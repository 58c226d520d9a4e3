using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// <para>Represents M:N key-value table relation between <see cref="DDTDocument"/> and <see cref="DTC"/>
    /// to ensure scalability for adding new DTC types or complete redesign of handling <see cref="DTC"/>
    /// and its types - this table will also make all these changes simpler to handle so there will be no
    /// need to touch/refactor design of the <see cref="DDTDocument"/> every time DTC functionality of the SDK changes</para>
    /// </summary>
    public class DDTDTC
    {
        /// <summary>
        /// DDT document reference key
        /// Cascade delete option
        /// </summary>
        [Preserve(Conditional = true)]
        public int DDTDocumentId { get; set; }

        /// <summary>
        /// DTC reference key
        /// Cascade delete option
        /// </summary>
        [Preserve(Conditional = true)]
        public int DTCId { get; set; }
    }
}
