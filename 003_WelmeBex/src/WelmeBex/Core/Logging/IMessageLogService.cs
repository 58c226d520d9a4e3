namespace WelmeBex.Core.Logging
{
    /// <summary>
    /// Where the library's log lines go; the app hands one in.
    /// </summary>
    public interface IMessageLogService
    {
        void Write(string message);
    }
}
