namespace WelmeBex.Core
{
    /// <summary>
    /// An event handler that the sender awaits.
    /// </summary>
    public delegate Task AsyncEventHandler(object sender, EventArgs e);
}
