using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables
{
    /// <summary>
    /// Represents a vehicle to which the protocol applies.
    /// </summary>
    public class Vehicle
    {
        /// <summary>
        /// Gets or sets the identifier of this vehicle.
        /// </summary>
        [PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the year that this vehicle's model was manufactured.
        /// </summary>
        [Preserve(Conditional = true)]
        public int Year { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the vehicle make corresponding to this vehicle.
        /// </summary>
        [Preserve(Conditional = true)]
        public int MakeId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the vehicle model corresponding to this vehicle.
        /// </summary>
        [Preserve(Conditional = true)]
        public int ModelId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the vehicle option corresponding to this vehicle.
        /// </summary>
        [Preserve(Conditional = true)]
        public int OptionId { get; set; }

        /// <summary>
        /// Gets or sets the protocol value of this vehicle.
        /// </summary>
        [Preserve(Conditional = true)]
        public int Protocol { get; set; }

        /// <summary>
        /// Gets or sets the bus type value of this vehicle.
        /// </summary>
        [Preserve(Conditional = true)]
        public int BusType { get; set; }

        /// <summary>
        /// Gets or sets the internal ID for the vehicle used by the protocol.
        /// </summary>
        [Preserve(Conditional = true)]
        public int VehicleId { get; set; }
    }
}
