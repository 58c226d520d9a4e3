/*
 * Immutable pair of a precedence number and a left or right associativity, both set once in the
 * constructor. The default struct holds precedence 0 and Left.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Parameters.Parser
{
    [Obfuscation(Exclude = false)]
    internal struct PrecedenceAssociativity
    {
        [Obfuscation(Exclude = false)]
        public enum Asso
        {
            Left = 0,
            Right = 1
        }

        public readonly int Precedence;
        public readonly Asso Associativity;

        public PrecedenceAssociativity(int precedence, Asso associativity)
        {
            this.Precedence = precedence;
            this.Associativity = associativity;
        }
    }
}
