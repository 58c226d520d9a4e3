/*
 * Lets a view close by awaiting CloseAsync and raise CloseRequested asynchronously.
 */
using WelmeBex.Core;

namespace WelmeBex.AppCore.Interfaces
{
    public interface ICloseableAsync
    {
        Task CloseAsync();

        event AsyncEventHandler CloseRequested;
    }
}
