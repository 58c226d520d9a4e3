using System;
using System.Reflection;

namespace WelmeBex.OBD2.Parameters.Parser
{
    [Obfuscation(Exclude = false)]
    internal struct FunctionArgumentDefinition
    {
        public static FunctionArgumentDefinition None
        {
            get;
        }

        /// <summary>
        /// Lists each allowed argument count, and MaxNumberOfArguments is the largest of these
        /// counts.
        /// </summary>
        public int[] NumberOfArguments
        {
            get;
        }

        public bool HasArguments
        {
            get;
        }

        public bool HasOverloads
        {
            get;
        }

        public int MaxNumberOfArguments
        {
            get;
        }

        private readonly Int32[] numberOfArguments;
    }
}
