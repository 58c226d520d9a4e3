/*
 * Per-channel addressing and flow-control flags that a communicator reads while sending and
 * parsing; ElmCommunicator.ReadData, for example, passes IsUsingCANExtendedAddressing to its
 * response processor.
 */
namespace WelmeBex.OBD2.Communications.Channels
{
    internal class ChannelCommunicationState
    {
        private byte activeCANExtendedAddress;
        private bool isCustomFlowControlEnabled;
        private bool isCanReceiveAddressChanged;

        internal byte ActiveCANExtendedAddress
        {
            get => activeCANExtendedAddress;
            set => activeCANExtendedAddress = value;
        }

        /// <summary>
        /// Any nonzero address counts as in use, so the default zero means no extended addressing
        /// and address 0x00 can never be marked active.
        /// </summary>
        internal bool IsUsingCANExtendedAddressing { get => activeCANExtendedAddress > 0; }

        internal bool IsCustomFlowControlEnabled
        {
            get => isCustomFlowControlEnabled;
            set => isCustomFlowControlEnabled = value;
        }

        internal bool IsCanReceiveAddressChanged
        {
            get => isCanReceiveAddressChanged;
            set => isCanReceiveAddressChanged = value;
        }
    }
}
