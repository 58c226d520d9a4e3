/*
 * Records which argument counts a parser function accepts, as an immutable struct that the
 * equation parser looks up when it checks a call.
 */
using System;
using System.Reflection;

namespace WelmeBex.OBD2.Parameters.Parser
{
    [Obfuscation(Exclude = false)]
    internal struct FunctionArgumentDefinition
    {
        /// <summary>
        /// The default struct has a null array, so None reports no counts, HasArguments false and
        /// MaxNumberOfArguments 0.
        /// </summary>
        public static FunctionArgumentDefinition None => new FunctionArgumentDefinition();

        /// <summary>
        /// A null array, as in a default-constructed value, reads as empty, so the members below
        /// never see null.
        /// </summary>
        public int[] NumberOfArguments => this.numberOfArguments ?? [];

        public bool HasArguments => this.MaxNumberOfArguments > 0;

        public bool HasOverloads => this.NumberOfArguments.Length > 1;

        /// <summary>
        /// For the counts (2, 3, 4) this gives 4, and HasOverloads is true because three counts are
        /// listed.
        /// </summary>
        public int MaxNumberOfArguments => this.NumberOfArguments.Length == 0 ? 0 : this.NumberOfArguments.Max();

        private readonly Int32[] numberOfArguments;

        public FunctionArgumentDefinition(params int[] numberOfArguments)
        {
            this.numberOfArguments = numberOfArguments;
        }
    }
}
