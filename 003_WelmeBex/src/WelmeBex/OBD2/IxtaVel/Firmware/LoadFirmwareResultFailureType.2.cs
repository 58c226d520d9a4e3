/*
 * Why a firmware load failed: no failure, a connection failure, an incompatible file, or a failure
 * while loading.
 */
using Java.Interop;
using System.Reflection;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum LoadFirmwareResultFailureType
    {
        None = 0x00,
        ConnectionFailure = 0x01,
        IncompatibleFirmwareFile = 0x02,
        LoadingFailure = 0x03
    }

}
