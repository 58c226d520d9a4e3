/*
 * Holds the unit system that PID values are converted into. Setting UnitSystem stores the value,
 * then tells the ScanTool through OnUnitSystemChanged.
 */
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2
{
    public class ScanToolUnits : ScanToolBase, IUnitSystemProvider
    {
        private UnitSystem unitSystemAtConnect;
        private UnitSystem unitSystem;

        internal ScanToolUnits(ScanTool scanTool) : base(scanTool)
        {
        }

        public UnitSystem UnitSystemAtConnect { get; private set; }

        public UnitSystem UnitSystem
        {
            get { return unitSystem; }
            set { unitSystem = value; ScanTool.OnUnitSystemChanged(value); }
        }
    }
}
