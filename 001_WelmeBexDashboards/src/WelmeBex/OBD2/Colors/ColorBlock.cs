using WelmeBex.Core.Graphics;

namespace WelmeBex.OBD2.Colors
{
    /// <summary>
    /// Colours of the gauges' display elements.
    /// </summary>
    public static class ColorBlock
    {
        /// <summary>
        /// The red-orange of an LED display's text.
        /// </summary>
        public static OcColor LEDDisplayText => new(0xFFFF3C1E);
    }
}
