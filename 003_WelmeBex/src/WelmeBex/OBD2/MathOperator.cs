/*
 * Arithmetic and bit operators, from addition and powers to bit extraction and masking.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  internal enum MathOperator
  {
    Add,
    Subtract,
    Multiply,
    Divide,
    Power,
    GetBit,
    BitwiseAnd,
  }
}
