/*
 * Lists the reasons a firmware load can fail, numbered upward from 0.
 */
namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public enum LoadFirmwareResultFailureType
    {
        /// <summary>
        /// Because its value is zero, this is also what an unset field of this type holds.
        /// </summary>
        CommunicationsFailure = 0,
        IncompatibleHardwareType,
        NoBootloaderFound,
        NoFirmwareInFirmwareFile,
        InvalidFirmwareFile,
        UnknownFirmwareFileError,
        IncompatibleBootloaderVersion,
        UnknownFirmwareLoadingError,
        BootloaderError,
        ScanToolConnectionNotEstablished
    }
}
