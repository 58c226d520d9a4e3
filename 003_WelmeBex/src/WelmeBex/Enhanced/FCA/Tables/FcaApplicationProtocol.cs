/*
 * Numbers application protocols 1 to 10; a zero value matches no member.
 */
using System.Reflection;

namespace WelmeBex.Enhanced.FCA.Tables;

[Obfuscation(Exclude = false)]
public enum FcaApplicationProtocol
{
    KWP2000 = 1,
    J2190 = 2,
    UDS = 3,
    SCI = 4,
    MUTT = 5,
    MB_ISO = 6,
    ISO = 7,
    KW2000N = 8,
    KWFB = 9,
    KWFC = 10
}
