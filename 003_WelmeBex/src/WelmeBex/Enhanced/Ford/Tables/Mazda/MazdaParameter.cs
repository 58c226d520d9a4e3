/*
 * Maps a row of a Mazda parameter table. The row holds the request mode and address, the response
 * size and where the value sits in the reply: a byte index, a bit range and the number of
 * conversion bytes. It also holds the conversion type and the ids of its converter and of its name
 * and description metadata. Name, Description and Converter carry Ignore, so SQLite-net neither
 * makes columns for them nor reads them, and they stay null until set separately.
 */
using System;
using SQLite;

using WelmeBex.Enhanced.Common;

namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaParameter
    {
        private int _id;
        private string _uniqueId;
        private byte _mode;
        private ushort _address;
        private int _responseSize;
        private int _numberOfConversionBytes;
        private int _byteIndex;
        private int _leastSignificantBit;
        private int _mostSignificantBit;
        private MazdaParameterConversionType _conversionType;
        private int _converterId;
        private MazdaConverter _converter;
        private int _parameterNameMetaDataId;
        private int _parameterDescriptionMetaDataId;
        private string _name;
        private string _description;

        /// <summary>
        /// Primary key; with AutoIncrement, SQLite assigns it when a row is inserted.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string UniqueId { get; set; }

        [Preserve(Conditional = true)]
        public byte Mode { get; set; }

        /// <summary>
        /// A ushort, so addresses range from 0 to 65535, and a byte mode from 0 to 255.
        /// </summary>
        [Preserve(Conditional = true)]
        public ushort Address { get; set; }

        [Preserve(Conditional = true)]
        public int ResponseSize { get; set; }

        [Preserve(Conditional = true)]
        public int NumberOfConversionBytes { get; set; }

        [Preserve(Conditional = true)]
        public int ByteIndex { get; set; }

        [Preserve(Conditional = true)]
        public int LeastSignificantBit { get; set; }

        [Preserve(Conditional = true)]
        public int MostSignificantBit { get; set; }

        [Preserve(Conditional = true)]
        public MazdaParameterConversionType ConversionType { get; set; }

        [Preserve(Conditional = true)]
        public int ConverterId { get; set; }

        /// <summary>
        /// Internal and ignored by the mapping; ConverterId is the stored link to it.
        /// </summary>
        [Preserve(Conditional = true)]
        [Ignore]
        internal MazdaConverter Converter { get; set; }

        /// <summary>
        /// The name and description texts come from metadata rows found by these ids.
        /// </summary>
        [Preserve(Conditional = true)]
        public int ParameterNameMetaDataId { get; set; }

        [Preserve(Conditional = true)]
        public int ParameterDescriptionMetaDataId { get; set; }

        // Helper properties that will not be stored in the DB
        [Ignore]
        public string Name { get; set; }
        [Ignore]
        public string Description { get; set; }
    }
}
