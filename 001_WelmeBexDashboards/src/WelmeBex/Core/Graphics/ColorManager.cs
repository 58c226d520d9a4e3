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
        public Color GetColor(string name) => TryGetColor(name, out var color) ? color : throw new FormatException($"'{name}' names no colour.");

        /// <summary>
        /// False for a name that is neither standard nor hex, such as one typed wrong.
        /// </summary>
        public bool TryGetColor(string name, out Color color)
        {
            if (standardColors.TryGetValue(name, out color))
            {
                return true;
            }

            string hex = name.TrimStart('#');
            bool isHex = uint.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out uint argb);
            color = new Color(argb | (hex.Length <= 6 ? 0xFF000000 : 0));
            return isHex;
        }
    }
}
