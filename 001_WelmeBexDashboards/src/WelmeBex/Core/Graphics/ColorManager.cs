namespace WelmeBex.Core.Graphics
{
    /// <summary>
    /// The names of the standard colours a dashboard can be saved with.
    /// </summary>
    public static class StandardColorNames
    {
        public const string Black = "Black";
        public const string White = "White";
        public const string Red = "Red";
    }

    /// <summary>
    /// Finds colours by the name they are saved under: a standard name, or a #AARRGGBB hex form
    /// (#RRGGBB is opaque).
    /// </summary>
    public sealed class ColorManager
    {
        public static ColorManager Instance { get; } = new();

        private readonly Dictionary<string, Color> standardColors = new(StringComparer.OrdinalIgnoreCase)
        {
            [StandardColorNames.Black] = Color.Black,
            [StandardColorNames.White] = Color.White,
            [StandardColorNames.Red] = Color.Red,
        };

        /// <summary>
        /// Throws a FormatException for a name that is neither standard nor hex.
        /// </summary>
        public Color GetColor(string name)
        {
            if (standardColors.TryGetValue(name, out var color))
            {
                return color;
            }

            string hex = name.TrimStart('#');
            return new Color(uint.Parse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture) | (hex.Length <= 6 ? 0xFF000000 : 0));
        }
    }
}
