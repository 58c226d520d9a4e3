/*
 * Tells whether a page should lay itself out inside the safe area.
 */
namespace WelmeBex.AppCore.Interfaces
{
    public interface IHandleSafeArea
    {
        bool UseSafeArea { get; }
    }
}
