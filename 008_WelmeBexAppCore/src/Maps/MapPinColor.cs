namespace WelmeBex.AppCore.Maps
{
    /// <summary>
    /// Represents the colors a map pin can be shown in.
    /// </summary>
    public enum MapPinColor
    {
        /// <summary>
        /// Represents the default map platform's pin color.
        /// </summary>
        Default,
        /// <summary>
        /// Indicates the map pin displays in red.
        /// </summary>
        Red,
        /// <summary>
        /// Indicates the map pin displays in green.
        /// </summary>
        Green,
        /// <summary>
        /// Indicates the map pin displays in blue.
        /// </summary>
        Blue,
        /// <summary>
        /// Indicates the map pin displays in orange.
        /// </summary>
        Orange,
        /// <summary>
        /// Indicates the map pin displays in yellow.
        /// </summary>
        Yellow
    }
}
