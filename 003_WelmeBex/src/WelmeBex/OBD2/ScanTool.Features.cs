using WelmeBex.OBD2.Interfaces;

namespace WelmeBex.OBD2
{
    public partial class ScanTool : IFileLoaderContextProvider
    {
        private readonly OBDHeaderCache headerCache;

        /// <summary>
        /// This follows a shared constant rather than any per-connection setting.
        /// </summary>
        internal bool DisableMode09 => SAEConstants.DisableMode09;

        /// <summary>
        /// This reads and writes the flag through ITCDiagnostics, keyed on this ScanTool, instead
        /// of storing it in a field here.
        /// </summary>
        internal bool IsCompressionEngine
        {
            get { return ITCDiagnostics.IsCompressionIgnition(this); }
            set { ITCDiagnostics.IsCompressionIgnition(this, value); }
        }

        /// <summary>
        /// These feature objects start as null, so their public properties return null until they
        /// are assigned.
        /// </summary>
        private ScanToolPowerSave _powerSave = null;

        private ScanToolService08 _service08 = null;

        public ScanToolPowerSave PowerSave => _powerSave;

        public ScanToolService08 Service08 => _service08;
    }
}
