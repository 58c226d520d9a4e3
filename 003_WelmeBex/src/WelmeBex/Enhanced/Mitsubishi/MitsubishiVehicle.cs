using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Common;

namespace WelmeBex.Enhanced.Mitsubishi
{
    /// <summary>
    /// Represent Mitsubishi vehicle
    /// </summary>
    class MitsubishiVehicle : Vehicle
    {
        internal MitsubishiVehicle(int year, string make, string model, string option) : base(year, make, model, option)
        {
        }

        /// <summary>
        /// Tells whether some of diagnostic/function check info were resolved before
        /// Info means any document data info and also some other lower level data
        /// </summary>
        internal bool IsResolved { get; set; }

        /// <summary>
        /// Tells whether some of diagnostic/function check info resolving failed before
        /// Resolving means loading data info mentioned above but from database
        /// </summary>
        internal bool ResolveFailed { get; set; }

        /// <summary>
        /// Id of model that this vehicle belongs to; 0 if not set
        /// </summary>
        internal int ResolvedModelId { get; set; }

        /// <summary>
        /// Id of option for this vehicle; 0 if not set
        /// </summary>
        internal int ResolvedOptionId { get; set; }
    }
}
