/*
 * Adds the fields NissanDatabase.ResolveVehicle fills to the common vehicle: looked-up make, model
 * and option ids, plus flags caching success or failure.
 */
namespace WelmeBex.Enhanced.Nissan.Database;

using WelmeBex.Enhanced.Common;

internal class NissanVehicle : Vehicle {
    internal NissanVehicle(int year, string make, string model, string option) : base(year, make, model, option) { }

    internal bool IsResolved { get; set; }

    internal bool ResolveFailed { get; set; }

    internal int ResolvedMakeId { get; set; }

    internal int ResolvedModelId { get; set; }

    internal int ResolvedOptionId { get; set; }
}
