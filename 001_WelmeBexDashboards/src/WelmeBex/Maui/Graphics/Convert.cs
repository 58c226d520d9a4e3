using WelmeBex.Core.Graphics;

namespace WelmeBex.Maui.Graphics
{
    /// <summary>
    /// Turns the gauges' colours into the colours MAUI's canvas draws with.
    /// </summary>
    public static class Convert
    {
        public static Microsoft.Maui.Graphics.Color ToColor(OcColor color) => color.AsMaui;
    }
}
