using System;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// The unit system's change and automatic choice, and whether the scan tool is looking for a vehicle.
    /// </summary>
    public partial class ScanTool
    {
        /// <summary>
        /// Raised when the unit system the values are shown in is set.
        /// </summary>
        public event EventHandler<UnitSystemChangedEventArgs> UnitSystemChanged;

        /// <summary>
        /// The scan tool is looking for the adapter and the vehicle's protocol.
        /// </summary>
        public bool IsScanning => Status.IsConnecting;

        /// <summary>
        /// Chooses the metric system when no unit system is set.
        /// </summary>
        public void RequestAutoUnitSelection()
        {
            if (Units.UnitSystem == null)
                Units.UnitSystem = UnitSystem.Metric;
        }

        internal void OnUnitSystemChanged(UnitSystem unitSystem) => UnitSystemChanged?.Invoke(this, new UnitSystemChangedEventArgs(unitSystem));
    }
}
