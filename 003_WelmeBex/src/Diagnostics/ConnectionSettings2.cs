/*
 * Holds the options for one connection: three strings, six switches and a number, all fixed at
 * construction, plus two mutable state flags. The constructor derives a key from the three strings
 * once, and since none of them can change afterwards the key stays consistent with them.
 */
using System.Diagnostics;

namespace Diagnostics
{
    /// <summary>
    /// Settings for a connection.
    /// </summary>
    public partial class ConnectionSettings2
    {
        /// <summary>
        /// A public const is copied into every assembly that uses it at compile time, so changing
        /// it requires rebuilding those callers.
        /// </summary>
        public const int DefaultRetryCount = 3;

        private const string AllKey = "All";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _key;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _first;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _second;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _third;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _option1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _option2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _option3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _option4;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _option5;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool _option6;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _number;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _state1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _state2;

        public ConnectionSettings2(string first, string second, string third,
            bool option1, bool option2, bool option3, bool option4, bool option5,
            bool option6, int number)
        {
            _first = first;
            _second = second;
            _third = third;
            _option1 = option1;
            _option2 = option2;
            _option3 = option3;
            _option4 = option4;
            _option5 = option5;
            _option6 = option6;
            _number = number;
            // BuildKey takes the raw arguments rather than the fields, so its result does not
            // depend on the order of the assignments above.
            _key = BuildKey(first, second, third);
            // New settings start enabled.
            IsEnabled = true;
        }

        public override string ToString() => DisplayName;

        /// <summary>
        /// As a ref struct it lives only on the stack: it cannot be boxed, stored in a class field,
        /// captured by a lambda or used across an await.
        /// </summary>
        internal ref struct StringTriple
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _first;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _second;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _third;

            internal StringTriple(string first, string second, string third)
            {
                _first = first;
                _second = second;
                _third = third;
            }
        }
    }
}
