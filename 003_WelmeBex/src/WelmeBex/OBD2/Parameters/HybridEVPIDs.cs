/*
 * Holds four hybrid/electric energy PIDs: two for energy used per distance and two for distance
 * per energy, each in an instant and a total form. Each is named from a resource caption and
 * numbered 0 to 3 in the order of All, which enumeration walks.
 */
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.General;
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
    /// <summary>
    /// A new array on every read, so changing it does not change the set.
    /// </summary>
    public HybridEVPID[] All
    {
        get => new HybridEVPID[] { this.instantElectricEnergyRate, this.totalElectricEnergyRate, this.instantElectricEnergyEconomy, this.totalElectricEnergyEconomy };
    }

    /// <summary>
    /// The unique ids are built from the caption text in effect when this runs, so they follow that
    /// text.
    /// </summary>
    internal HybridEVPIDs()
    {
        this.instantElectricEnergyRate = new HybridEVPID(Strings.InstantElectricEnergyRateCaption, 0, UnitCategory.EnergykWhPerDistance);
        this.totalElectricEnergyRate = new HybridEVPID(Strings.TotalElectricEnergyRateCaption, 1, UnitCategory.EnergykWhPerDistance);
        this.instantElectricEnergyEconomy = new HybridEVPID(Strings.InstantElectricEnergyEconomyCaption, 2, UnitCategory.EnergyEconomyDistancePerkWh);
        this.totalElectricEnergyEconomy = new HybridEVPID(Strings.TotalElectricEnergyEconomyCaption, 3, UnitCategory.EnergyEconomyDistancePerkWh);
    }

    /// <summary>
    /// Enumeration reads a fresh copy of All each time.
    /// </summary>
    public IEnumerator<HybridEVPID> GetEnumerator() => ((IEnumerable<HybridEVPID>)this.All).GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
}
