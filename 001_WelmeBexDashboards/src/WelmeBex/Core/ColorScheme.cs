using Microsoft.Maui.Graphics;

namespace WelmeBex.Core
{
    /// <summary>
    /// The app's colour schemes.
    /// </summary>
    public static class ColorScheme
    {
        /// <summary>
        /// Light dials on a dark background, as graphs are drawn.
        /// </summary>
        public static Colors Graph { get; } = new()
        {
            ButtonBackgroundColor = Color.FromArgb("#FF303030"),
            ButtonBorderColor = Color.FromArgb("#FFA0A0A0"),
            ButtonTextColor = Color.FromArgb("#FFFFFFFF"),
            FontColor = Color.FromArgb("#FFFFFFFF"),
            DialTickColor = Color.FromArgb("#FFC0C0C0"),
            BoldDialColor = Color.FromArgb("#FFFF4040"),
            DialNumberPaint = Color.FromArgb("#FFFFFFFF"),
            DialTextColor = Color.FromArgb("#FFE0E0E0"),
            DialPointerColor = Color.FromArgb("#FFFF8000")
        };
    }
}
