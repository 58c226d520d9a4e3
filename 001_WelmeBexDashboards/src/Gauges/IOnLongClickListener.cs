namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Long click listener
    /// </summary>
    public interface IOnLongClickListener
    {
        /// <summary>
        /// Called when [long click].
        /// </summary>
        /// <param name="view">The view.</param>
        void OnLongClick(IGaugeView view);
    }
}
