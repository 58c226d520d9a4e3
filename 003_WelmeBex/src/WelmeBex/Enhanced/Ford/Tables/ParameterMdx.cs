/*
 * Maps a diagnostic parameter row and its lookup-name table. Each row stores the request mode and
 * address, a bit span, the expected response size and optional session ids. ConversionType and
 * ConverterId record how raw data is converted. Converter, Name and Category are runtime-only
 * fields that the mapper neither reads nor writes. Description is computed from UniqueId and is
 * not stored.
 */
using System;
using System.ComponentModel;
using System.Linq;
using WelmeBex.Enhanced.Ford.Tables.Mazda;
using SQLite;
using Resources = WelmeBex.OBD2.Resources;

namespace WelmeBex.Enhanced.Ford.Tables
{
    public class ParameterMdx
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public byte Mode { get; set; }

        [Preserve(Conditional = true)]
        public ushort Address { get; set; }

        [Preserve(Conditional = true)]
        public int LeastSignificantBit { get; set; }

        [Preserve(Conditional = true)]
        public int MostSignificantBit { get; set; }

        [Preserve(Conditional = true)]
        public int ResponseSize { get; set; }

        [Preserve(Conditional = true)]
        public byte[] SessionIds { get; set; }

        /// <summary>
        /// False for both a null array and a zero-length one, so callers need only this single
        /// check.
        /// </summary>
        [Ignore]
        internal bool HasSessionIds => SessionIds != null && SessionIds.Length > 0;

        [Preserve(Conditional = true)]
        public string UniqueId { get; set; }

        [Preserve(Conditional = true)]
        public FordMdxConversionType ConversionType { get; set; }

        [Preserve(Conditional = true)]
        public int ConverterId { get; set; }

        [Ignore]
        [Preserve(Conditional = true)]
        internal ConverterMdx Converter { get; set; }

        [Preserve(Conditional = true)]
        public int ParameterNameMetaDataId { get; set; }

        [Preserve(Conditional = true)]
        public int ParameterCategoryMetaDataId { get; set; }

        [Ignore]
        public string Name { get; set; }

        [Ignore]
        public string Category { get; set; }

        /// <summary>
        /// Returns the localized not-supported text when UniqueId contains the unsupported marker
        /// key, and an empty string otherwise; nothing is persisted.
        /// </summary>
        [Ignore]
        public string Description => UniqueId.Contains(OBD2.Resources.StringKeys.UnsupportedKey) ? OBD2.Resources.Strings.CommentNotSupportedOnVehicle : string.Empty;
    }

    public class ParameterMdxMetaData
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string Name { get; set; }
    }
}
