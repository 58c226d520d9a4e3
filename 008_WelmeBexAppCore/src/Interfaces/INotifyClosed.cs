/*
 * Lets a caller tell an object that it has been closed.
 */
namespace WelmeBex.AppCore.Interfaces
{
    public interface INotifyClosed
    {
        void SetClosed();
    }
}
