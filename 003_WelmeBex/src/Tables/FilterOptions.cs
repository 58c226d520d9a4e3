/*
 * Groups a parameter id, an exclusive flag, an error info value and an ignore-errors flag into one
 * value type.
 */
namespace Tables {
    using Diagnostics;
    using System.Diagnostics;

    internal partial struct FilterOptions {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterId parameter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isExclusive;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Model.ErrorInfo error;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool ignoreErrors;

        /// <summary>
        /// Chaining to this() assigns every field before the property setters run, which a struct
        /// constructor requires. With all defaults it gives a null parameter, Normal error and both
        /// flags false.
        /// </summary>
        internal FilterOptions(ParameterId parameter = null, bool isExclusive = false, Model.ErrorInfo error = Model.ErrorInfo.Normal, bool ignoreErrors = false) : this()
        {
            this.Parameter = parameter;
            this.IsExclusive = isExclusive;
            this.Error = error;
            this.IgnoreErrors = ignoreErrors;
        }
    }
}
