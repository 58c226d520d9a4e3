namespace WelmeBex.Core
{
    public static class AsyncEventHandlerExtensions
    {
        /// <summary>
        /// Raises the event and waits for its handlers; with no handler, this throws.
        /// </summary>
        public static Task InvokeAsync(this AsyncEventHandler handler, object sender, EventArgs args = null) => handler(sender, args ?? EventArgs.Empty);
    }
}
