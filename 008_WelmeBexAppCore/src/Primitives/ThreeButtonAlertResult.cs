namespace WelmeBex.AppCore.Primitives
{
    /// <summary>
    /// Represents the result of a three button alert.
    /// </summary>
    public enum ThreeButtonAlertResult
    {
        /// <summary>
        /// The positive button was chosen.
        /// </summary>
        Positive,
        /// <summary>
        /// The negative button was chosen.
        /// </summary>
        Negative,
        /// <summary>
        /// The neutral button was chosen.
        /// </summary>
        Neutral
    }
}
