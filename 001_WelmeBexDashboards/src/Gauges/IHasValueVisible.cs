namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Has value visible
    /// </summary>
    public interface IHasValueVisible
    {
        /// <summary>
        /// Gets or sets a value indicating whether [value visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [value visible]; otherwise, <c>false</c>.
        /// </value>
        bool ValueVisible { get; set; }
    }
}
