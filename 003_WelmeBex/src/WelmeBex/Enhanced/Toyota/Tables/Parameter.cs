/*
 * A parameter row tied to an ECU by EcuId. It holds the fields that locate a value (Address,
 * BytePosition, BitOffset, Mask) and the fields that interpret it (Signed, ScaleFactor, Offset,
 * UnitType, DataType). Name, Description and States are not columns and stay empty after a query
 * until set.
 */
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class Parameter {
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int EcuId { get; set; }

        [Preserve(Conditional = true)]
        public int PidId { get; set; }

        [Preserve(Conditional = true)]
        public int ParameterMetaDataId { get; set; }

        [Preserve(Conditional = true)]
        public ushort Address { get; set; }

        [Preserve(Conditional = true)]
        public int BytePosition { get; set; }

        [Preserve(Conditional = true)]
        public int BitOffset { get; set; }

        /// <summary>
        /// sqlite-net stores a byte array as a blob, so the whole mask round-trips as one column.
        /// </summary>
        [Preserve(Conditional = true)]
        public byte[] Mask { get; set; }

        [Preserve(Conditional = true)]
        public bool Signed { get; set; }

        [Preserve(Conditional = true)]
        public double ScaleFactor { get; set; }

        [Preserve(Conditional = true)]
        public double Offset { get; set; }

        [Preserve(Conditional = true)]
        public ToyotaUnitType UnitType { get; set; }

        [Preserve(Conditional = true)]
        public ToyotaDataType DataType { get; set; }

        [Preserve(Conditional = true)]
        public string UniqueId { get; set; }

        [Ignore]
        public string Name { get; set; }

        [Ignore]
        public string Description { get; set; }

        [Ignore]
        public ParameterState[] States { get; set; }
    }
}
