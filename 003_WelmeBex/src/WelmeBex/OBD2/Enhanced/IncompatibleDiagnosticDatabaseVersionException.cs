/*
 * Thrown when a manufacturer's diagnostic database cannot be used with this software. The
 * provider's OpenDatabase throws it with the update flag set to true and a message naming the data
 * version it expects.
 */
using System;
using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Enhanced
{
    public class IncompatibleDiagnosticDatabaseVersionException : Exception
    {
        private readonly bool diagnosticDatabaseUpdateNeeded;

        public IncompatibleDiagnosticDatabaseVersionException(bool diagnosticDatabaseUpdateNeeded, string message) : base(message)
        {
            this.diagnosticDatabaseUpdateNeeded = diagnosticDatabaseUpdateNeeded;
        }

        /// <summary>
        /// True is diagnostic database needs an update
        /// </summary>
        public bool DiagnosticDatabaseUpdateNeeded
        {
            get { return diagnosticDatabaseUpdateNeeded; }
        }
    }
}
