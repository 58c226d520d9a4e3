/*
 * Hardware protocols numbered 1 to 6, with None as zero, the default.
 */
using System.Reflection;

namespace WelmeBex.Enhanced.FCA.Tables;

[Obfuscation(Exclude = false)]
public enum FcaHardwareProtocol
{
    None = 0,
    ISO9141 = 1,
    J1850 = 2,
    CAN_11 = 3,
    CAN_29 = 4,
    SCI = 5,
    ISO14230 = 6
}
