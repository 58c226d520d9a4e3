/*
 * Three conversion kinds; Linear is zero and therefore the default.
 */
using System.Reflection;

namespace WelmeBex.Enhanced.FCA.Tables;

[Obfuscation(Exclude = false)]
public enum FcaConversionType
{
    Linear = 0,
    Identical = 1,
    Table = 2
}
