/*
 * Three renderings, HEX, ASCII and BCD; HEX is zero, the default.
 */
using System.Reflection;

namespace WelmeBex.Enhanced.FCA.Tables;

[Obfuscation(Exclude = false)]
public enum IdenticalConversionType
{
    HEX = 0,
    ASCII = 1,
    BCD = 2
}
