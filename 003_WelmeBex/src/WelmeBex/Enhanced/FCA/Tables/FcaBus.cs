/*
 * Gives each vehicle bus a fixed number, with Unknown as zero, the default. The values jump from 7
 * to 10, so 8 and 9 name no bus.
 */
using System.Reflection;

namespace WelmeBex.Enhanced.FCA.Tables;

[Obfuscation(Exclude = false)]
public enum FcaBus
{
    Unknown = 0,
    CAN_C = 1,
    CAN_I = 2,
    CAN_BH = 3,
    CAN_B = 4,
    CAN_B2 = 5,
    CAN_CH = 6,
    CAN_D = 7,
    HLAN = 10,
    GMLAN = 11,
    Most = 12,
    KLine = 13,
    J1850VPW = 14,
    FD_CAN = 15,
    FD_CAN_D = 16,
    CAN_V = 17,
    MirrorCAN_FD = 18,
    DiagnosticCAN_FD = 19,
    DiagnosticEthernet = 20,
    LIN = 21
}
