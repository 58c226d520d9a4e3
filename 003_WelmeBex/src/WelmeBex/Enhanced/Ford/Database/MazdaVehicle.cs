/*
 * A Mazda vehicle with its resolved single build id, a flag set when there is none, and whether it
 * uses Mazda parameters.
 */
using WelmeBex.Enhanced.Ford.Tables;

namespace WelmeBex.Enhanced.Ford.Database;

internal class MazdaVehicle : BaseVehicle
{
    internal MazdaVehicle(int year, string make, string model, string type) : base(year, make, model, type)
    {
    }

    int? resolvedSingleBuildId;
    bool doesNotHaveSingleBuildId;
    bool? usesMazdaParameters;

    internal int? ResolvedSingleBuildId { get; set; }
    internal bool DoesNotHaveSingleBuildId { get; set; } = false;
    internal bool? UsesMazdaParameters { get; set; }
}
