/*
 * Operator kinds in the Parser namespace, numbered 0 to 6 in declaration order.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Parameters.Parser
{
    [Obfuscation(Exclude = false)]
    internal enum MathOperator
    {
        Add = 0,
        Subtract = 1,
        Multiply = 2,
        Divide = 3,
        Power = 4,
        GetBit = 5,
        BitwiseAnd = 6
    }
}
