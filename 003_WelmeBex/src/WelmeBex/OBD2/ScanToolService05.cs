using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Converters;

namespace WelmeBex.OBD2
{
    public partial class ScanToolService05 : ScanToolBase
    {
        internal ScanToolService05(ScanTool scanTool)
            : base(scanTool)
        {
        }

        /// <summary>
        /// Service 05 reports on the conventional oxygen sensors of the older protocols: PIDs 14
        /// to 1B (bank 1 sensor 1 to bank 4 sensor 2, or bank 2 sensor 4).
        /// </summary>
        private static bool IsService05SAEPID(PID pid)
        {
            return pid.Number >= 0x14 && pid.Number <= 0x1B;
        }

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
