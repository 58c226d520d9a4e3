/*
 * Defines the bootloader error codes, the firmware load outcomes and the firmware image kinds.
 */
using System.Reflection;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    [Obfuscation(Exclude = false)]
    public enum BootloaderResponseError
    {
        NoError = 0x00,
        /// <summary>
        /// Negative values are errors found on the host side; zero and the positive values match
        /// codes the bootloader reports.
        /// </summary>
        InvalidResponseFormat = -1,
        CrcErrorHost = -2,
        InvalidResponseDataLength = -3,
        DeviceCommunicationError = -4,

        CrcErrorBootloader = 0x01,
        ReceivedPacketTooLong = 0x02,
        UnknownCommand = 0x10,
        /// <summary>
        /// Shares 0x10 with UnknownCommand, so the two compare equal and converting 0x10 to a name
        /// yields only one of them.
        /// </summary>
        InvalidCommandFormat = 0x10,
        SequenceError = 0x30,
        AuthenticationError = 0x50,
        ProgrammingError = 0x80,
        ValidationError = 0x90,
    }

    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum LoadFirmwareResultType : int
    {
        Succeeded = 0,
        SucceededWithErrors = 1,
        Failed = 2
    }

    [Obfuscation(Exclude = false)]
    enum FirmwareImageType : byte
    {
        Normal = 0x00,
        NormalTolerateErrors = 0x01,
        Validation = 0x10
    }
}
