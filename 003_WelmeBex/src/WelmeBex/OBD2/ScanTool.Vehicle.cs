using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2
{
    public partial class ScanTool
    {
        private EnhancedNetwork selectedEnhancedNetwork;

        /// <summary>
        /// The ways the fuel rate can be worked out from the PIDs the connected vehicle supports;
        /// before the supported PIDs are read, each way.
        /// </summary>
        public FuelRateCalculationMethod FuelCalculationMethods
        {
            get
            {
                if (!pids.HasPIDSupport)
                    return FuelRateCalculationMethod.FuelRate | FuelRateCalculationMethod.MassAirflow | FuelRateCalculationMethod.SpeedDensity;

                var supported = pids.AllSAEPIDs.ToHashSet();
                FuelRateCalculationMethod methods = 0;
                if (supported.Contains(PID.SAE.EngineFuelRate) || supported.Contains(PID.SAE.FuelRate))
                    methods |= FuelRateCalculationMethod.FuelRate;
                if (supported.Contains(PID.SAE.MassAirFlowRate))
                    methods |= FuelRateCalculationMethod.MassAirflow;
                if (supported.Contains(PID.SAE.IntakeManifoldPressure) && supported.Contains(PID.SAE.IntakeAirTemperature) && supported.Contains(PID.SAE.EngineRPM))
                    methods |= FuelRateCalculationMethod.SpeedDensity;
                return methods;
            }
        }

        /// <summary>
        /// The enhanced network chosen for the connection, which its enhanced initialisation opens.
        /// </summary>
        public EnhancedNetwork GetSelectedEnhancedNetwork() => selectedEnhancedNetwork;

        public void SelectEnhancedNetwork(EnhancedNetwork network) => selectedEnhancedNetwork = network;
    }
}
