/*
 * An exception that holds a bootloader error code behind a private, write-only property.
 */
using System;
namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public class BootloaderResponseErrorException : Exception
    {
        private BootloaderResponseError errorCode;

        private BootloaderResponseError ErrorCode
        {
            set { errorCode = value; }
        }
    }
}
