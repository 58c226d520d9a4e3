/*
 * A closeable dialog whose message text can be replaced while open.
 */
namespace WelmeBex.AppCore.Interfaces
{
    public interface ICloseableMessageDialog : ICloseableAsync
    {
        void SetMessage(string message);
    }
}
