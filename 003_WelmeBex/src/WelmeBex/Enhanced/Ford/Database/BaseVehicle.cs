using WelmeBex.Enhanced.Ford.Tables;
using System.Collections.Generic;

namespace WelmeBex.Enhanced.Ford.Database;

internal abstract class BaseVehicle : WelmeBex.Enhanced.Common.Vehicle
{
    readonly string subtype;
    readonly string type;
    bool wasAliasChecked;
    VehicleAlias alias;
    List<int> vehicleBuildIds;

    internal string Subtype => subtype;

    internal string Type => type;

    internal string CombinedType { get; }

    /// <summary>
    /// Together with Alias, this separates "not looked up yet" from "looked up, and no alias was
    /// found", which is when Alias stays null.
    /// </summary>
    internal bool WasAliasChecked
    {
        get => wasAliasChecked;
        set => wasAliasChecked = value;
    }

    internal VehicleAlias Alias
    {
        get => alias;
        set => alias = value;
    }

    /// <summary>
    /// These override the base Make and Model so that the alias can be reported in place of the
    /// stored values.
    /// </summary>
    internal override string Make { get; }

    internal override string Model { get; }

    /// <summary>
    /// A vehicle can map to several build IDs, so this holds the list rather than a single value.
    /// </summary>
    internal List<int> VehicleBuildIds
    {
        get => vehicleBuildIds;
        set => vehicleBuildIds = value;
    }
}
