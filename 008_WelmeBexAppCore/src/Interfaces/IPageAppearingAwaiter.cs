/*
 * Gives a task to await until a page has appeared.
 */
namespace WelmeBex.AppCore.Interfaces
{
    public interface IPageAppearingAwaiter
    {
        Task WaitAsync();
    }
}
