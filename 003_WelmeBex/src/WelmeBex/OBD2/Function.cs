/*
 * Operation names: sign extension, SAE or user PID reads, and absolute value.
 */
namespace WelmeBex.OBD2
{
    [NineRays.Obfuscator.Obfuscate]
    internal enum Function
    {
        SignExtend,
        ReadSaePid,
        ReadUserPid,
        Abs
    }
}
