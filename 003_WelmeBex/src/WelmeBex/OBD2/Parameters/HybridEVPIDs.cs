using System.Collections;

namespace WelmeBex.OBD2.Parameters;

public partial class HybridEVPIDs : IEnumerable<HybridEVPID>
{
    private HybridEVPID instantElectricEnergyRate;
    private HybridEVPID totalElectricEnergyRate;
    private HybridEVPID instantElectricEnergyEconomy;
    private HybridEVPID totalElectricEnergyEconomy;

    public HybridEVPID InstantElectricEnergyRate => this.instantElectricEnergyRate;

    public HybridEVPID TotalElectricEnergyRate => this.totalElectricEnergyRate;

    public HybridEVPID InstantElectricEnergyEconomy => this.instantElectricEnergyEconomy;

    public HybridEVPID TotalElectricEnergyEconomy => this.totalElectricEnergyEconomy;
    public HybridEVPID[] All
    {
        // A new array on each call, in the same order as the properties.
        get => new HybridEVPID[] { this.instantElectricEnergyRate, this.totalElectricEnergyRate, this.instantElectricEnergyEconomy, this.totalElectricEnergyEconomy };
    }

    /// <summary>
    /// Internal; reached through PID.HybridEV.
    /// </summary>
    internal HybridEVPIDs()
    {
    }
}
