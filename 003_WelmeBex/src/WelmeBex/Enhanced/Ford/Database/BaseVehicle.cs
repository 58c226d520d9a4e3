/*
 * Adds a type, a subtype, an alias and cached build ids to the common vehicle, passing the type to
 * the base as its option. Once an alias is set, Make and Model return its values, each falling
 * back to the constructor's value when null. WasAliasChecked and VehicleBuildIds let
 * MdbDatabase.ResolveVehicleBuildIds look up the alias and the builds once and then reuse them.
 */
using WelmeBex.Enhanced.Ford.Tables;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.Enhanced.Ford.Database;

internal abstract class BaseVehicle : WelmeBex.Enhanced.Common.Vehicle
{
    readonly string subtype;
    readonly string type;
    bool wasAliasChecked;
    VehicleAlias alias;
    List<int> vehicleBuildIds;

    /// <summary>
    /// The option of a Ford or Mazda vehicle is its type.
    /// </summary>
    protected BaseVehicle(int year, string make, string model, string type, string subtype = null) : base(year, make, model, type)
    {
        this.type = type;
        this.subtype = subtype;
    }

    internal string Subtype => subtype;

    internal string Type => type;

    /// <summary>
    /// Joins the non-blank parts with a space, so a subtype of null, "" or "  " leaves just the
    /// type.
    /// </summary>
    internal string CombinedType => string.Join(" ", new[] { type, subtype }.Where(t => !string.IsNullOrWhiteSpace(t)));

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

    internal override string Make => alias?.AliasMake ?? base.Make;

    internal override string Model => alias?.AliasModel ?? base.Model;

    internal List<int> VehicleBuildIds
    {
        get => vehicleBuildIds;
        set => vehicleBuildIds = value;
    }
}
