/*
 * Empty abstract base that the bitmap, enum and numeric converters derive from.
 */
namespace WelmeBex.Enhanced.Ford.Tables.Mazda
{
    public abstract class MazdaConverter
    {
    }
}
