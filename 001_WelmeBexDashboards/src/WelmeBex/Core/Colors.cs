using Microsoft.Maui.Graphics;

namespace WelmeBex.Core
{
    /// <summary>
    /// The colours and font of one colour scheme, for dials and their edit button.
    /// </summary>
    public class Colors
    {
        public Color ButtonBackgroundColor { get; init; }

        public Color ButtonBorderColor { get; init; }

        public Color ButtonTextColor { get; init; }

        public Color FontColor { get; init; }

        /// <summary>
        /// The font file the dials' text is drawn in; null for the default font.
        /// </summary>
        public string FontPath { get; init; }

        public Color DialTickColor { get; init; }

        public Color BoldDialColor { get; init; }

        public Color DialNumberPaint { get; init; }

        public Color DialTextColor { get; init; }

        public Color DialPointerColor { get; init; }
    }
}
