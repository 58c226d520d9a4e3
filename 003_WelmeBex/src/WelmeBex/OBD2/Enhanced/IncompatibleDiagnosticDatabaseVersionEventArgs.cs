namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// Tells that a manufacturer's diagnostic database doesn't suit this version of the app.
    /// </summary>
    public class IncompatibleDiagnosticDatabaseVersionEventArgs(IncompatibleDiagnosticDatabaseVersionException exception) : EventArgs
    {
        public IncompatibleDiagnosticDatabaseVersionException Exception { get; } = exception;
    }
}
