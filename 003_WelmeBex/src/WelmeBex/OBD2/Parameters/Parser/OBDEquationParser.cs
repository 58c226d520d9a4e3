/*
 * Turns the equation text of a user PID into postfix tokens, then evaluates those tokens over a
 * response's data bytes. The Lexer splits the text into items. The shunting-yard base converts the
 * items to postfix through the hooks overridden here, each of which consults the static Operators
 * and Arguments tables. Parse then checks the postfix by simulating stack depth, and the static
 * Evaluate runs it on a stack of doubles. A list parsed once can therefore be evaluated against
 * every response.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using WelmeBex.OBD2.Parameters.Parser.Tokens;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Parser
{
    /// <summary>
    /// Reads the equation of a user PID: the response bytes A, B, C and on, numbers, the operators
    /// + - * / ^ with ':' for a bit (A:7 is bit 7 of A) and '&amp;' for a bitwise and, parentheses
    /// or braces, and the functions and casts named by <see cref="Function"/>, called with their
    /// arguments in parentheses and separated by commas, such as Conditional(A:7, B, C) or
    /// Int16((A*256)+B).
    /// </summary>
    internal class OBDEquationParser : ShuntingYardBase<string, Token>
    {
        /// <summary>
        /// Holds no state of its own; the operator and argument tables are static, so one instance
        /// can parse any number of equations.
        /// </summary>
        public OBDEquationParser()
        {
        }

        /// <summary>
        /// The binding of each operator; '^' is right-associative and binds tightest but for ':'.
        /// </summary>
        private static readonly Dictionary<char, (MathOperator Operator, PrecedenceAssociativity Binding)> Operators = new()
        {
            { '&', (MathOperator.BitwiseAnd, new PrecedenceAssociativity(1, PrecedenceAssociativity.Asso.Left)) },
            { '+', (MathOperator.Add, new PrecedenceAssociativity(2, PrecedenceAssociativity.Asso.Left)) },
            { '-', (MathOperator.Subtract, new PrecedenceAssociativity(2, PrecedenceAssociativity.Asso.Left)) },
            { '*', (MathOperator.Multiply, new PrecedenceAssociativity(3, PrecedenceAssociativity.Asso.Left)) },
            { '/', (MathOperator.Divide, new PrecedenceAssociativity(3, PrecedenceAssociativity.Asso.Left)) },
            { '^', (MathOperator.Power, new PrecedenceAssociativity(4, PrecedenceAssociativity.Asso.Right)) },
            { ':', (MathOperator.GetBit, new PrecedenceAssociativity(5, PrecedenceAssociativity.Asso.Left)) },
        };

        /// <summary>
        /// The argument counts each function takes; Combine joins two to four bytes.
        /// </summary>
        private static readonly Dictionary<Function, FunctionArgumentDefinition> Arguments = new()
        {
            { Function.Int16, new FunctionArgumentDefinition(1) },
            { Function.Int32, new FunctionArgumentDefinition(1) },
            { Function.SignExtend, new FunctionArgumentDefinition(2) },
            { Function.ReadSaePid, new FunctionArgumentDefinition(1) },
            { Function.ReadUserPid, new FunctionArgumentDefinition(1) },
            { Function.Abs, new FunctionArgumentDefinition(1) },
            { Function.ReadUserPidByModeAndAddress, new FunctionArgumentDefinition(1) },
            { Function.Float32, new FunctionArgumentDefinition(1) },
            { Function.Combine, new FunctionArgumentDefinition(2, 3, 4) },
            { Function.Conditional, new FunctionArgumentDefinition(3) },
        };

        /// <summary>
        /// Alternatives are tried in order: a whitespace run, a number with an optional fraction, a
        /// name, one operator, bracket or comma, and then any other single character, so every
        /// character lands in some match. For example, "12.5*A" gives 12.5, *, A.
        /// </summary>
        private static readonly Regex Lexer = new Regex(@"\s+|\d+(\.\d+)?|[A-Za-z_][A-Za-z_0-9]*|[-+*/^:&(){},]|.", RegexOptions.Compiled);

        /// <summary>
        /// Parses the equation into its tokens in postfix order and checks that every operator and
        /// function has its operands. A malformed equation throws FormatException.
        /// </summary>
        internal List<Token> Parse(string equation)
        {
            // Null, empty or all-whitespace text is rejected before any lexing.
            if (string.IsNullOrWhiteSpace(equation))
            {
                throw new FormatException("The equation is empty.");
            }
            // Whitespace matches are dropped here, so "A + 1" and "A+1" produce the same items.
            var items = Lexer.Matches(equation).Select(m => m.Value).Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
            List<Token> postfix = this.ToPostfix(items);
            // depth simulates the evaluation stack: each value adds one, an operator takes two and
            // gives one back, and a call takes its argument count and gives one back. For the
            // postfix A 256 * B + it runs 1, 2, 1, 2, 1.
            int depth = 0;
            for (int i = 0; i < postfix.Count; i++)
            {
                switch (postfix[i])
                {
                    case OperatorToken:
                        depth -= 2;
                        break;
                    // The count token must sit directly before its function token. The function is
                    // read from the next slot, and i++ then skips it, so the pair is handled as
                    // one step.
                    case FunctionArgumentCountToken count:
                        var function = (FunctionOperatorToken)postfix[i + 1];
                        // IsFunction admits only functions listed in Arguments, so the lookup
                        // finds an entry; Combine(A) fails here with "Combine does not take 1
                        // arguments."
                        if (!Arguments[function.Function].NumberOfArguments.Contains(count.ArgumentCount))
                        {
                            throw new FormatException(string.Format("{0} does not take {1} arguments.", function.Function, count.ArgumentCount));
                        }
                        depth -= count.ArgumentCount;
                        i++;
                        break;
                    default:
                        break;
                }
                // Checked after operands are taken and before the result is pushed, so a postfix A
                // + drives depth to -1 here.
                if (depth < 0)
                {
                    throw new FormatException("An operator or function is missing an operand.");
                }
                depth++;
            }
            // Zero means nothing is left to return; two or more, as for A B, means some values are
            // never combined.
            if (depth != 1)
            {
                throw new FormatException("The equation does not reduce to one value.");
            }
            return postfix;
        }

        /// <summary>
        /// Evaluates tokens in postfix order over the data bytes of a response.
        /// </summary>
        internal static double Evaluate(IEnumerable<Token> postfix, ReadOnlySpan<byte> data)
        {
            // Holds operands and intermediate results, all as doubles, including data bytes 0 to
            // 255.
            var values = new Stack<double>();
            // Set by each FunctionArgumentCountToken and used by the function token that follows
            // it.
            int argumentCount = 0;
            foreach (Token token in postfix)
            {
                switch (token)
                {
                    case DoubleValueToken number:
                        values.Push(number.Value);
                        break;
                    case DataIndexToken index:
                        // A two-byte response allows A and B; C is index 2 and throws OBDException
                        // instead of reading past the span.
                        if (index.DataIndex >= data.Length)
                        {
                            throw new OBDException(string.Format("The equation reads data byte {0} of a response of {1} bytes.", index.DataIndex, data.Length));
                        }
                        values.Push(data[index.DataIndex]);
                        break;
                    case OperatorToken operatorToken:
                        // The right operand was pushed last, so it is popped first: for A - B,
                        // left is A.
                        double right = values.Pop();
                        double left = values.Pop();
                        values.Push(Apply(operatorToken.Operator, left, right));
                        break;
                    case FunctionArgumentCountToken count:
                        argumentCount = count.ArgumentCount;
                        break;
                    case FunctionOperatorToken function:
                        var arguments = new double[argumentCount];
                        // Fills from the end so that arguments[0] is the first argument written;
                        // Conditional(A:7, B, C) gets the bit in slot 0.
                        for (int i = argumentCount - 1; i >= 0; i--)
                        {
                            arguments[i] = values.Pop();
                        }
                        values.Push(Apply(function.Function, arguments));
                        break;
                    // Tokens that read other PIDs match no case above, so they end here with
                    // NotSupportedException naming their type.
                    default:
                        throw new NotSupportedException(string.Format("{0} needs vehicle data to be evaluated.", token.GetType().Name));
                }
            }
            // The single remaining value is the result; a postfix that passed Parse leaves exactly
            // one.
            return values.Pop();
        }

        private static double Apply(MathOperator mathOperator, double left, double right)
        {
            switch (mathOperator)
            {
                case MathOperator.Add: return left + right;
                case MathOperator.Subtract: return left - right;
                case MathOperator.Multiply: return left * right;
                // Double division, so a zero divisor gives infinity or NaN rather than an
                // exception.
                case MathOperator.Divide: return left / right;
                case MathOperator.Power: return Math.Pow(left, right);
                // Both sides are truncated to integers before the shift: A:7 with A = 0xC5 gives
                // (197 >> 7) & 1 = 1.
                case MathOperator.GetBit: return ((long)left >> (int)right) & 1;
                // BitwiseAnd is the only operator in the table not matched above; both sides are
                // truncated to long, so 0xF3 & 0x0F gives 3.
                default: return (long)left & (long)right;
            }
        }

        private static double Apply(Function function, double[] arguments)
        {
            switch (function)
            {
                // Keeps the low 16 bits and reads them as signed: 65535 gives -1, 32768 gives
                // -32768 and 70000 gives 4464.
                case Function.Int16: return (short)(ushort)(long)arguments[0];
                // Does the same for 32 bits: 4294967295 gives -1.
                case Function.Int32: return (int)(uint)(long)arguments[0];
                case Function.SignExtend:
                    // SignExtend(value, bits) keeps the low bits and treats the highest kept bit
                    // as the sign. SignExtend(0x1F0, 9) masks to 496, finds bit 8 set and returns
                    // 496 - 512 = -16, while SignExtend(5, 4) returns 5.
                    long bits = (long)arguments[1];
                    long raw = (long)arguments[0] & ((1L << (int)bits) - 1);
                    return (raw & (1L << (int)(bits - 1))) != 0 ? raw - (1L << (int)bits) : raw;
                case Function.Abs: return Math.Abs(arguments[0]);
                // Reinterprets the low 32 bits as an IEEE 754 single: 0x3F800000 gives 1.0.
                case Function.Float32: return BitConverter.Int32BitsToSingle((int)(uint)(long)arguments[0]);
                // Each argument contributes only its low byte, with the first argument most
                // significant: Combine(0x12, 0x34) gives 0x1234 = 4660, and Combine(256, 1) gives
                // 1.
                case Function.Combine: return arguments.Aggregate(0L, (sum, value) => (sum << 8) | ((long)value & 0xFF));
                // Both branches were evaluated before this call, so a data byte out of range in
                // the unused branch still throws.
                case Function.Conditional: return arguments[0] != 0 ? arguments[1] : arguments[2];
                // The three PID readers reach this branch.
                default: throw new NotSupportedException(string.Format("{0} needs vehicle data to be evaluated.", function));
            }
        }

        /// <summary>
        /// Matches the whitespace filter applied in Parse.
        /// </summary>
        protected internal override bool IsNoise(string input) => string.IsNullOrWhiteSpace(input);

        /// <summary>
        /// A number, or a data byte: A is the first byte of the response and Z the 26th.
        /// </summary>
        protected internal override bool IsIdentifier(string input)
        {
            // Numbers are parsed with the invariant culture, so "0.5" reads the same under every
            // locale; only an uppercase letter names a byte, so "a" does not.
            return double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out _)
                || (input.Length == 1 && input[0] >= 'A' && input[0] <= 'Z');
        }

        protected internal override Token TypecastIdentifier(string input)
        {
            if (input.Length == 1 && input[0] >= 'A' && input[0] <= 'Z')
            {
                // "A" becomes index 0, "C" index 2 and "Z" index 25.
                return new DataIndexToken(input[0] - 'A');
            }
            // Any item that passed IsIdentifier and is not a single uppercase letter is a number,
            // so this parse succeeds.
            return new DoubleValueToken(double.Parse(input, NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Positive when opr1 binds tighter: '*' against '+' gives 3 - 2 = 1, and '+' against '-'
        /// gives 0. A character missing from Operators throws KeyNotFoundException.
        /// </summary>
        protected internal override int Precedence(char opr1, char opr2) => Operators[opr1].Binding.Precedence - Operators[opr2].Binding.Precedence;

        protected internal override PrecedensAssociativity.Asso Association(char opr)
        {
            // Translates the table's associativity into the enum the base class expects; only '^'
            // maps to Right.
            return Operators[opr].Binding.Associativity == PrecedenceAssociativity.Asso.Left ? PrecedensAssociativity.Asso.Left : PrecedensAssociativity.Asso.Right;
        }

        protected internal override bool IsOperator(char? Opr) => Opr != null && Operators.ContainsKey(Opr.Value);

        /// <summary>
        /// Only a one-character item found in Operators is an operator; anything else yields null.
        /// </summary>
        protected internal override char? TypecastOperator(string opr) => opr.Length == 1 && IsOperator(opr[0]) ? opr[0] : null;

        protected internal override Token ConvertOperator(char oper) => new OperatorToken(Operators[oper].Operator);

        /// <summary>
        /// The casts are the functions Int16 and Int32; they are parsed as functions.
        /// </summary>
        protected internal override bool IsCast(string item) => false;

        /// <summary>
        /// Throws if called, since IsCast accepts no item.
        /// </summary>
        protected internal override Token TypecastCast(string input) => throw new NotSupportedException();

        /// <summary>
        /// Enum.TryParse also accepts numeric strings such as "3", so whole numbers are excluded
        /// here. Matching is case-sensitive, so "abs" is not a function.
        /// </summary>
        protected internal override bool IsFunction(string item) => Enum.TryParse(item, false, out Function function) && Arguments.ContainsKey(function) && !int.TryParse(item, out _);

        protected internal override bool IsFunctionToken(Token item) => item is FunctionOperatorToken;

        /// <summary>
        /// Only the PID readers take their argument as it is written: an id, not a value.
        /// </summary>
        protected internal override bool IsValidFunctionArgument(Token function, string argument)
        {
            Function f = ((FunctionOperatorToken)function).Function;
            // The argument text itself is not examined; the three readers accept any text.
            return f == Function.ReadSaePid || f == Function.ReadUserPid || f == Function.ReadUserPidByModeAndAddress;
        }

        protected internal override Token TypecastFunctionArgument(Token function, string argument)
        {
            switch (((FunctionOperatorToken)function).Function)
            {
                case Function.ReadSaePid: return new ReadSAEPidFunctionToken(argument);
                case Function.ReadUserPid: return new ReadUserPidFunctionToken(argument);
                // Serves ReadUserPidByModeAndAddress, the only other function that
                // IsValidFunctionArgument accepts.
                default: return new ReadUserPidByModeAndAddressFunctionToken(argument);
            }
        }

        /// <summary>
        /// The name has already passed IsFunction, so Enum.Parse finds it.
        /// </summary>
        protected internal override Token TypecastFunction(string input) => new FunctionOperatorToken(Enum.Parse<Function>(input));

        /// <summary>
        /// Either bracket kind is accepted as an opener.
        /// </summary>
        protected internal override bool IsLeftParenthesis(string input) => input == "(" || input == "{";

        protected internal override bool IsRightParenthesis(string input) => input == ")" || input == "}";

        protected internal override bool IsArgumentSeparator(string input) => input == ",";

        /// <summary>
        /// The function token is not stored; the count token carries only the number, and the
        /// function it belongs to is the token after it.
        /// </summary>
        protected internal override Token ArgumentCount(Token function, int count) => new FunctionArgumentCountToken(count);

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
