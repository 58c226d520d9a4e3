namespace WelmeBex.OBD2
{
    /// <summary>
    /// The trouble codes, the freeze frame, the test results and the vehicle information, each
    /// built with the ScanTool.
    /// </summary>
    public partial class ScanTool
    {
        private readonly ScanToolTroubleCodes troubleCodes;
        private readonly ScanToolService09 service09;
        public ScanToolTroubleCodes TroubleCodes => troubleCodes;
        public ScanToolService09 Service09 => service09;

        private ScanToolFreezeFrame _freezeFrame;

        private ScanToolService05 _service05;

        private ScanToolService06 _service06;

        public ScanToolFreezeFrame FreezeFrame => _freezeFrame;

        public ScanToolService05 Service05 => _service05;

        public ScanToolService06 Service06 => _service06;
    }
}
