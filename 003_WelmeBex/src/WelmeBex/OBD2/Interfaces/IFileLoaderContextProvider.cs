/*
 * Supplies the context that a file loader works with.
 */
namespace WelmeBex.OBD2.Interfaces
{
    public interface IFileLoaderContextProvider
    {
        FileLoaderContext GetFileLoaderContext();
    }
}
