using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Exceptions;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Converters;

namespace WelmeBex.OBD2
{
    public partial class ScanToolService05 : ScanToolBase
    {
        public bool IsSupported
        {
            get
            {
                var scanTool = ScanTool;

                // Service 05 counts as supported if any supported SAE PID passes
                // IsService05SAEPID.
                return scanTool.PIDs.AllSAEPIDs.Any(IsService05SAEPID);
            }
        }
    }
}
