using WelmeBex.OBD2.Parameters.Parser.Tokens;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.PIDDataBase;

namespace WelmeBex.OBD2.Parameters.Parser
{
    internal class OBDEquationParser
    {
        public OBDEquationParser()
        {
        }

        /// <summary>
        /// Tracks an open function call while parsing, keeping its token, the number of arguments
        /// seen so far, and whether a delimiter has been met.
        /// </summary>
        private class FunctionArguments
        {
            public Token Function
            {
                get;
            }

            public int ArgumentCount
            {
                get;
                private set;
            }

            public bool ArgumentDelimiterDetected
            {
                get;
                private set;
            }

            private readonly WelmeBex.OBD2.Parameters.Parser.Tokens.Token function;

            private int argumentCount;

            private bool argumentDelimiterDetected;
        }
    }
}
