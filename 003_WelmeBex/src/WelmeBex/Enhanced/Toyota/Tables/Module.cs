/*
 * A module row tying an ECU id to a vehicle id, with bus type, protocol, three 16-bit addresses
 * and a one-byte sub-address. Name and description text are not columns; only ModuleMetaDataId is
 * stored.
 */
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class Module {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int EcuId { get; set; }

        [Preserve(Conditional = true)]
        public int VehicleId { get; set; }

        [Preserve(Conditional = true)]
        public int BusType { get; set; }

        [Preserve(Conditional = true)]
        public int Protocol { get; set; }

        [Preserve(Conditional = true)]
        public ushort Address { get; set; }

        [Preserve(Conditional = true)]
        public ushort OBD2Address { get; set; }

        [Preserve(Conditional = true)]
        public ushort FunctionalAddress { get; set; }

        [Preserve(Conditional = true)]
        public byte SubAddress { get; set; }

        [Preserve(Conditional = true)]
        public int ModuleMetaDataId { get; set; }

        [Ignore]
        public string Name { get; set; }

        [Ignore]
        public string Description { get; set; }

        /// <summary>
        /// Carries [Ignore], so it is never read from or written to the table and stays null until
        /// assigned.
        /// </summary>
        [Ignore]
        internal int[] Exceptions { get; set; }
    }
}
