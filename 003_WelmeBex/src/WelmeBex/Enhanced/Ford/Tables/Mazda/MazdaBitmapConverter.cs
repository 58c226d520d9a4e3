/*
 * Maps a stored converter row that holds the text shown for a bit's off state and its on state,
 * with an auto-incremented integer key.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaBitmapConverter : MazdaConverter
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string OffDescription { get; set; }

        [Preserve(Conditional = true)]
        public string OnDescription { get; set; }
    }
}
