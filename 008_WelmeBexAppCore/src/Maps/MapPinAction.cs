namespace WelmeBex.AppCore.Maps
{
    /// <summary>
    /// The action that's performed when a map pin is tapped or clicked.
    /// </summary>
    public enum MapPinAction
    {
        /// <summary>
        /// No action is taken when the pin is tapped.
        /// </summary>
        None,
        /// <summary>
        /// Tapping the pin shows walking directions to the pin's location.
        /// </summary>
        ShowWalkingDirections
    }
}
