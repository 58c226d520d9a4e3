namespace WelmeBex.Core
{
    /// <summary>
    /// An event handler that the sender awaits.
    /// </summary>
    public delegate Task AsyncEventHandler(object sender, EventArgs e);

    public static class AsyncEventHandlerExtensions
    {
        /// <summary>
        /// Raises the event and returns the task to await.
        /// </summary>
        public static Task InvokeAsync(this AsyncEventHandler handler, object sender, EventArgs args = null)
            => handler(sender, args ?? EventArgs.Empty);
    }
}
