using WelmeBex.Enhanced.Common.Tables;
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
    /// <summary>
    /// Represents DDT document-ble baudrate and bus communication details
    /// </summary>
    public class DDTDocumentBus
    {
        #region Database data members: MUST BE CONSISTENT

        /// <summary>
        /// Identifier
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Document id that this bus belongs to
        /// </summary>
        [Preserve(Conditional = true)]
        public int DDTDocumentId { get; set; }

        /// <summary>
        /// Baudrate to be used to connect to actual bus
        /// </summary>
        [Preserve(Conditional = true)]
        public FcaBusBaudrate BaudRate { get; set; }

        /// <summary>
        /// Actual bus
        /// </summary>
        [Preserve(Conditional = true)]
        public FcaBus Bus { get; set; }

        /// <summary>
        /// Target/Tool-ID (ECU) that will be used for packing/unpacking ISO-TP multiframes
        /// </summary>
        [Preserve(Conditional = true)]
        public uint ToolToEcuAddress { get; set; }

        /// <summary>
        /// Source/Tool-ID (Tool or PCM) that will be used for packing/unpacking ISO-TP multiframes
        /// </summary>
        [Preserve(Conditional = true)]
        public uint EcuToToolAddress { get; set; }

        #endregion
    }
}
