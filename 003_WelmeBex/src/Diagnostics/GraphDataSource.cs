/*
 * Declares FaultMessage and AlertMessage, two exceptions that pass their constructor string to
 * DiagnosticException.
 */
namespace Diagnostics
{
    public class FaultMessage : DiagnosticException
    {
        public FaultMessage(string storageFolder) : base(storageFolder) { }
    }

    public class AlertMessage : DiagnosticException
    {
        public AlertMessage(string storageFolder) : base(storageFolder) { }
    }
}
