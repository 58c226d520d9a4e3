using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Responses
{
    /// <summary>
    /// ELM Options
    /// </summary>
    internal struct ElmVehicleResponseProcessorOptions
    {
        /// <summary>
        /// This is a struct, so assigning it copies every option; changing a copy does not affect
        /// the processor's own options.
        /// </summary>
        private EcuId filterEcu;
        private bool isUsingCANExtendedAddressing;
        private ElmLineEndings lineEndings;
        private bool payloadIsMissingCRC;

        /// <summary>
        /// The private setters mean these options are set only from inside the struct.
        /// </summary>
        internal EcuId FilterEcu
        {
            get;
            private set;
        }

        internal bool IsUsingCANExtendedAddressing
        {
            get;
            private set;
        }

        internal ElmLineEndings LineEndings
        {
            get;
            private set;
        }

        /// <summary>
        /// Flags payloads that arrive without a trailing CRC, so parsing must not strip a final
        /// byte from them.
        /// </summary>
        internal bool PayloadIsMissingCRC
        {
            get;
            private set;
        }
    }
}
