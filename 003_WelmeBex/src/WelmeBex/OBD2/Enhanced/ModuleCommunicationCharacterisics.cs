/*
 * Groups the settings for talking to one vehicle module: a protocol with an optional alternate, a
 * wait time between protocols, UDS compatibility, a tool address, and the CAN and ISO details held
 * in the two companion classes below. Every property has only a setter, so callers fill these
 * objects by assignment, and the stored values can be read back only from inside each class.
 */
using WelmeBex.OBD2.Messages;

namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// Represents communication characteristics.
    /// </summary>
    internal class ModuleCommunicationCharacterisics
    {
        #region Data Members

        private CommunicationProtocol protocol;

        /// <summary>
        /// Because the field is nullable, null means that no alternate protocol was assigned.
        /// </summary>
        private CommunicationProtocol? alternateProtocol;

        private int waitTimeBetweenProtocolsMsec;

        private bool isUDSCompatible;

        /// <summary>
        /// Both fields are reference types, so each stays null until its CAN or ISO setter is
        /// called.
        /// </summary>
        private CANCommunicationCharacteristics canChars;

        private ISOCommunicationCharacteristics isoChars;

        private byte toolAddress;

        #endregion

        #region Properties

        /// <summary>
        /// Communication protocol.
        /// </summary>
        internal CommunicationProtocol Protocol
        {
            set { protocol = value; }
        }

        /// <summary>
        /// Alternate communication protocol.
        /// </summary>
        internal CommunicationProtocol? AlternateProtocol
        {
            set { alternateProtocol = value; }
        }

        internal int WaitTimeBetweenProtocolsMsec
        {
            set { waitTimeBetweenProtocolsMsec = value; }
        }

        internal bool IsUDSCompatible
        {
            set { isUDSCompatible = value; }
        }

        internal CANCommunicationCharacteristics CAN
        {
            set { canChars = value; }
        }

        internal ISOCommunicationCharacteristics ISO
        {
            set { isoChars = value; }
        }

        internal byte ToolAddress
        {
            set { toolAddress = value; }
        }


        #endregion
    }

    /// <summary>
    /// CAN addressing details: whether extended addressing is used, and which extended address byte
    /// goes with it.
    /// </summary>
    internal class CANCommunicationCharacteristics
    {
        #region Data Members

        private bool usesExtendedAddressing;

        private byte extendedAddress;

        #endregion

        #region Properties

        internal bool UsesExtendedAddressing
        {
            set { usesExtendedAddressing = value; }
        }

        /// <summary>
        /// Held as a single byte, so the address can range from 0 to 255.
        /// </summary>
        internal byte ExtendedAddress
        {
            set { extendedAddress = value; }
        }

        #endregion
    }

    /// <summary>
    /// ISO link details: the baud rate, the initialization address, whether initialization can be
    /// skipped, the KWP fast-init low and high times in milliseconds, and a wake-up message.
    /// </summary>
    internal class ISOCommunicationCharacteristics
    {
        #region Data Members

        private ISOBaudRate baudRate;

        private byte initializationAddress;

        private bool notRequireInitialization;

        private int kwinitLowTimeMsec;

        private int kwinitHighTimeMsec;

        private VehicleMessage wakeupMessage;

        #endregion

        #region Properties

        internal ISOBaudRate BaudRate
        {
            set { baudRate = value; }
        }

        internal byte InitializationAddress
        {
            set { initializationAddress = value; }
        }

        /// <summary>
        /// The value is stored in notRequireInitialization without inversion, so true here means
        /// initialization is not required.
        /// </summary>
        internal bool DoesNotRequireInitialization
        {
            set { notRequireInitialization = value; }
        }

        internal int KWPFastInitLowTimeMsec
        {
            set { kwinitLowTimeMsec = value; }
        }

        internal int KWPFastInitHighTimeMsec
        {
            set { kwinitHighTimeMsec = value; }
        }

        internal VehicleMessage WakeupMessage
        {
            set { wakeupMessage = value; }
        }

        #endregion
    }
}
