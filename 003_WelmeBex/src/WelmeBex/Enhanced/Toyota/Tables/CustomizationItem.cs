/*
 * Describes one customization option as an sqlite-net row. It records three locations: where the
 * current value is read, where a new value is written, and where support is checked. Each location
 * is an address plus a byte range and a bit range. Category, Name, Description and Settings carry
 * [Ignore], so the mapper skips them and they stay empty after a plain query until set. The
 * internal helpers compare the locations so callers can tell whether the read location matches the
 * support location or the write location.
 */
using System.Collections.Generic;
using SQLite;

namespace WelmeBex.Enhanced.Toyota.Tables {
    public class CustomizationItem {
        /// <summary>
        /// SQLite assigns Id on insert because of [AutoIncrement]. Preserve(Conditional = true)
        /// keeps each member from being stripped by the linker whenever the type itself is kept.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string UniqueId { get; set; }

        [Preserve(Conditional = true)]
        public ToyotaRegion Region { get; set; }

        [Preserve(Conditional = true)]
        public int EcuId { get; set; }

        [Preserve(Conditional = true)]
        public int BusType { get; set; }

        [Preserve(Conditional = true)]
        public int CategoryId { get; set; }

        /// <summary>
        /// Only CategoryId is a column, and the mapper never fills this object.
        /// </summary>
        [Ignore]
        [Preserve(Conditional = true)]
        public CustomizationCategory Category { get; set; }

        [Preserve(Conditional = true)]
        public CustomizationDisplayType DisplayType { get; set; }

        [Preserve(Conditional = true)]
        public CustomizationReadValueType ReadValueType { get; set; }

        [Preserve(Conditional = true)]
        public CustomizationBitSupportType BitSupportType { get; set; }

        [Preserve(Conditional = true)]
        public ushort ReadAddress { get; set; }

        [Preserve(Conditional = true)]
        public int ReadStartByteIndex { get; set; }

        [Preserve(Conditional = true)]
        public int ReadNumberOfBytes { get; set; }

        [Preserve(Conditional = true)]
        public int ReadStartBitIndex { get; set; }

        [Preserve(Conditional = true)]
        public int ReadNumberOfBits { get; set; }

        /// <summary>
        /// False only when ReadValueType is DoNotReadCurrentValue; every other read type counts as
        /// readable.
        /// </summary>
        [Ignore]
        internal bool CanReadValue {
            get {
                return ReadValueType != CustomizationReadValueType.DoNotReadCurrentValue;
            }
        }

        [Preserve(Conditional = true)]
        public ushort WriteAddress { get; set; }

        [Preserve(Conditional = true)]
        public int WriteStartByteIndex { get; set; }

        [Preserve(Conditional = true)]
        public int WriteNumberOfBytes { get; set; }

        [Preserve(Conditional = true)]
        public int WriteStartBitIndex { get; set; }

        [Preserve(Conditional = true)]
        public int WriteNumberOfBits { get; set; }

        [Preserve(Conditional = true)]
        public ushort SupportAddress { get; set; }

        [Preserve(Conditional = true)]
        public int SupportStartByteIndex { get; set; }

        [Preserve(Conditional = true)]
        public int SupportNumberOfBytes { get; set; }

        [Preserve(Conditional = true)]
        public int SupportStartBitIndex { get; set; }

        [Preserve(Conditional = true)]
        public int SupportNumberOfBits { get; set; }

        [Preserve(Conditional = true)]
        [Ignore]
        public string Name { get; set; }

        [Preserve(Conditional = true)]
        public int NameMetaDataId { get; set; }

        [Preserve(Conditional = true)]
        [Ignore]
        public string Description { get; set; }

        [Preserve(Conditional = true)]
        public int DescriptionMetaDataId { get; set; }

        [Ignore]
        [Preserve(Conditional = true)]
        public List<CustomizationSetting> Settings { get; set; }

        /// <summary>
        /// True only when all five read fields equal the five support fields. For example, read and
        /// support both at address 0x0100, byte 2, 1 byte, bit 4, 2 bits gives true, while changing
        /// only the support bit index to 5 gives false.
        /// </summary>
        [Ignore]
        internal bool ReadAndSupportDataAreEqual {
            get {
                return (ReadAddress == SupportAddress) && (ReadStartByteIndex == SupportStartByteIndex) && (ReadNumberOfBytes == SupportNumberOfBytes) && (ReadStartBitIndex == SupportStartBitIndex) && (ReadNumberOfBits == SupportNumberOfBits);
            }
        }

        /// <summary>
        /// Runs the same field-by-field test against the write location instead of the support
        /// location.
        /// </summary>
        [Ignore]
        internal bool ReadAndWriteDataAreEqual {
            get {
                return (ReadAddress == WriteAddress) && (ReadStartByteIndex == WriteStartByteIndex) && (ReadNumberOfBytes == WriteNumberOfBytes) && (ReadStartBitIndex == WriteStartBitIndex) && (ReadNumberOfBits == WriteNumberOfBits);
            }
        }
    }
}
