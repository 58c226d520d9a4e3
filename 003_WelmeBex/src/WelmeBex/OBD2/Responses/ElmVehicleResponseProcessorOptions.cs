/*
 * Carries four settings for reading ELM adapter replies: the ECU to filter on, whether CAN
 * extended addressing is used, the line endings, and whether payloads lack a CRC. They are set
 * once by the constructor, and the private setters are not called anywhere here.
 */
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Responses
{
    /// <summary>
    /// ELM Options
    /// </summary>
    internal struct ElmVehicleResponseProcessorOptions
    {
        private EcuId filterEcu;
        private bool isUsingCANExtendedAddressing;
        private ElmLineEndings lineEndings;
        private bool payloadIsMissingCRC;

        /// <summary>
        /// Every value must be given here; a default instance of the struct instead leaves
        /// FilterEcu at its default and both flags false.
        /// </summary>
        internal ElmVehicleResponseProcessorOptions(EcuId filterEcu, bool isUsingCANExtendedAddressing, ElmLineEndings lineEndings, bool payloadIsMissingCRC)
        {
            this.filterEcu = filterEcu;
            this.isUsingCANExtendedAddressing = isUsingCANExtendedAddressing;
            this.lineEndings = lineEndings;
            this.payloadIsMissingCRC = payloadIsMissingCRC;
        }

        internal EcuId FilterEcu
        {
            get => filterEcu;
            private set => filterEcu = value;
        }

        internal bool IsUsingCANExtendedAddressing
        {
            get => isUsingCANExtendedAddressing;
            private set => isUsingCANExtendedAddressing = value;
        }

        internal ElmLineEndings LineEndings
        {
            get => lineEndings;
            private set => lineEndings = value;
        }

        internal bool PayloadIsMissingCRC
        {
            get => payloadIsMissingCRC;
            private set => payloadIsMissingCRC = value;
        }
    }
}
