namespace WelmeBex.Utilities
{
    /// <summary>
    /// What a map gauge shows, and the type of a map the maps screen shows.
    /// </summary>
    public enum MapDisplayMode
    {
        Street,
        Satellite,
        Hybrid,
    }

    public static class MapDisplayModeExtensions
    {
        /// <summary>
        /// The name the map type selector lists the mode by.
        /// </summary>
        public static string GetMapTypeName(this MapDisplayMode mode) => mode.ToString();
    }
}
