using WelmeBex.Core.Graphics;

namespace WelmeBex.OBD2.Colors
{
    /// <summary>
    /// Metal shades of gauge frames and rims, as ARGB values.
    /// </summary>
    public enum EtchedColor : uint
    {
        GraySteel = 0xFF71797E,
        DarkGray = 0xFF3A3A3A,
    }

    /// <summary>
    /// Converts the gauges' colour values to the canvas colour.
    /// </summary>
    public static class Convert
    {
        public static Microsoft.Maui.Graphics.Color ToColor(OcColor color) => color.AsMaui;

        public static Microsoft.Maui.Graphics.Color ToColor(Color color) => color.AsMaui;
    }
}
