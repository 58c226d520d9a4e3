/*
 * Bus speeds numbered from 0 at 500K; Unknown is -1, so a default zero means BR500K.
 */
using System.Reflection;

namespace WelmeBex.Enhanced.FCA.Tables;

[Obfuscation(Exclude = false)]
public enum FcaBusBaudrate
{
    Unknown = -1,
    BR500K = 0,
    BR250K = 1,
    BR125K = 2,
    BR83p3K = 3,
    BR50K = 4,
    BR33p3K = 5,
    BR10p4K = 6,
    BR19p1K = 7
}
