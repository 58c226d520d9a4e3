/*
 * Holds the stored fields of a status-message row, which TableMapping ties to its table. ToString
 * turns the row into one line of text built from its flag name, code, severity, function code and
 * function description.
 */
namespace App.Data2
{
    using App.Core;
    
    
    [TableMapping(SchemaInfo.TableKind.StatusMessages)]
    public partial class StatusMessage
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number3;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Currency currency;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int number4;

        public override string ToString()
        {
            // When Severity is null, the numeric SeverityId is printed instead, so a row without a
            // severity name still shows its id. The five arguments reach the resource format
            // string in the order written here.
            return string.Format((string)ResourceLookup.StatusMessageFormat(), this.EngineFlagName, this.Code, this.Severity == null ? this.SeverityId.ToString() : this.Severity, this.FnCode, this.FnDesc);
        }
    }
}
