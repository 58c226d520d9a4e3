/*
 * Carries a vehicle's year, make, model and option together with the ids and outcome that
 * ToyotaDatabase.ResolveVehicle caches on it, so resolving runs once per object.
 */
using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Toyota.Tables;

namespace WelmeBex.Enhanced.Toyota.Database
{
    /// <summary>
    /// Represents a Toyota vehicle.
    /// </summary>
    internal class ToyotaVehicle : WelmeBex.Enhanced.Common.Vehicle
    {
        internal ToyotaVehicle(int year, string make, string model, string option) : base(year, make, model, option)
        {
        }

        /// <summary>
        /// Both flags false means resolving has not been tried; ResolveVehicle sets exactly one of
        /// them.
        /// </summary>
        internal bool IsResolved { get; set; }
        internal bool ResolveFailed { get; set; }
        internal int ResolvedMakeId { get; set; }
        internal int ResolvedModelId { get; set; }
        internal int ResolvedOptionId { get; set; }
    }
}
