/*
 * Maps a metadata row: an auto-numbered id and a text name that parameter rows can point to by id.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public class MazdaParameterMetaData
    {
        private int _id;
        private string _name;

        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public string Name { get; set; }
    }
}
