/*
 * Maps a numeric converter row: the raw data type, the unit, and a ScaleFactor and Offset held as
 * doubles.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaNumericConverter : MazdaConverter
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public MazdaNumericConverterDataType DataType { get; set; }

        [Preserve(Conditional = true)]
        public FordUnitType UnitType { get; set; }

        /// <summary>
        /// ScaleFactor and Offset both persist as floating-point columns, so fractional values
        /// survive a round trip.
        /// </summary>
        [Preserve(Conditional = true)]
        public double ScaleFactor { get; set; }

        [Preserve(Conditional = true)]
        public double Offset { get; set; }
    }
}
