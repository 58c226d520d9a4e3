/*
 * Maps a vehicle build row described by year, model, type and subtype.
 */
using System;
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
    public class VehicleBuild
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int Year { get; set; }

        /// <summary>
        /// NOCASE collation makes SQLite compare this text without regard to ASCII letter case, so
        /// queries for "abc" and "ABC" match the same rows.
        /// </summary>
        [Preserve(Conditional = true)]
        [Collation("NOCASE")]
        public string Model { get; set; }

        [Preserve(Conditional = true)]
        [Collation("NOCASE")]
        public string Type { get; set; }

        [Preserve(Conditional = true)]
        [Collation("NOCASE")]
        public string SubType { get; set; }
    }
}
