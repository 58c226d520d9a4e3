namespace WelmeBex.AppCore.Interfaces
{
    /// <summary>
    /// A closeable view that shows a status text.
    /// </summary>
    public interface IProgressView : ICloseableAsync
    {
        /// <summary>
        /// updates the status
        /// </summary>
        /// <param name="statusMessage">The status message</param>
        void UpdateStatus(string statusMessage);
    }
}
