using System.Reflection;

namespace WelmeBex.OBD2.Parameters.Parser
{
    [Obfuscation(Exclude = false)]
    internal enum Function
    {
        /// <summary>
        /// Functions that a formula can call; the order here does not matter, but the values do if
        /// they are stored.
        /// </summary>
        Int16 = 0,

        Int32 = 1,

        SignExtend = 2,

        ReadSaePid = 3,

        ReadUserPid = 4,

        Abs = 5,

        ReadUserPidByModeAndAddress = 6,

        Float32 = 7,

        Combine = 8,
        /// <summary>
        /// Conditional(condition, then, else): the second argument when the first is not zero,
        /// else the third.
        /// </summary>
        Conditional = 9,
    }
}
