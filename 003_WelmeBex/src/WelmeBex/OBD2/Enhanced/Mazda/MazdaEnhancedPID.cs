using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Enhanced.Mazda
{
    /// <summary>
    /// Mazda enhanced PID. The mode byte is set once and never changes.
    /// </summary>
    class MazdaEnhancedPID : EnhancedPID
    {
        readonly static string MazdaName = "MAZDA";
        readonly byte mode;

        internal override byte Mode
        {
            get { return mode; }
        }

        public override PIDType PIDType
        {
            get { return PIDType.Mazda; }
        }
    }
}
