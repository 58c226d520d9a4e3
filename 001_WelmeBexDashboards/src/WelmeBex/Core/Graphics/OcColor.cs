namespace WelmeBex.Core.Graphics
{
    /// <summary>
    /// An opaque-or-not ARGB colour value that gauge styles blend and compare.
    /// </summary>
    public readonly struct OcColor : IEquatable<OcColor>
    {
        public OcColor(uint argb) => Argb = argb;

        public OcColor(int argb) => Argb = (uint)argb;

        public uint Argb { get; }

        public static OcColor White => new(0xFFFFFFFF);
        public static OcColor Black => new(0xFF000000);
        public static OcColor Red => new(0xFFFF0000);
        public static OcColor Green => new(0xFF00FF00);
        public static OcColor Blue => new(0xFF0000FF);
        public static OcColor Yellow => new(0xFFFFFF00);

        public byte A => (byte)(Argb >> 24);
        public byte R => (byte)(Argb >> 16);
        public byte G => (byte)(Argb >> 8);
        public byte B => (byte)Argb;

        public static OcColor FromArgb(int a, int r, int g, int b) =>
            new(((uint)(byte)a << 24) | ((uint)(byte)r << 16) | ((uint)(byte)g << 8) | (byte)b);

        public static OcColor FromEtchedColor(WelmeBex.OBD2.Colors.EtchedColor etchedColor) => new((uint)etchedColor);

        /// <summary>
        /// Mixes this colour toward the other one: 0 keeps this colour, 1 gives the other.
        /// </summary>
        public OcColor Blend(OcColor other, float fraction)
        {
            static int Mix(byte from, byte to, float f) => (int)Math.Round(from + ((to - from) * f));
            fraction = Math.Clamp(fraction, 0.0F, 1.0F);
            return FromArgb(Mix(A, other.A, fraction), Mix(R, other.R, fraction), Mix(G, other.G, fraction), Mix(B, other.B, fraction));
        }

        /// <summary>
        /// Relative luminance from 0 (black) to 1 (white).
        /// </summary>
        public double Luminance => ((0.299 * R) + (0.587 * G) + (0.114 * B)) / 255.0;

        /// <summary>
        /// Of the two candidates, the one that stands out most against the background; the
        /// preferred one wins unless the fallback contrasts clearly better.
        /// </summary>
        public static OcColor BestColor(OcColor background, OcColor preferred, OcColor fallback)
        {
            double preferredContrast = Math.Abs(preferred.Luminance - background.Luminance);
            double fallbackContrast = Math.Abs(fallback.Luminance - background.Luminance);
            return preferredContrast >= 0.25 || preferredContrast >= fallbackContrast ? preferred : fallback;
        }

        public Microsoft.Maui.Graphics.Color AsMaui => Microsoft.Maui.Graphics.Color.FromRgba(R, G, B, A);

        public static implicit operator OcColor(Color color) => new((uint)color);

        public static implicit operator Color(OcColor color) => new(color.Argb);

        public bool Equals(OcColor other) => Argb == other.Argb;

        public override bool Equals(object obj) => obj is OcColor other && Equals(other);

        public override int GetHashCode() => (int)Argb;

        public override string ToString() => $"#{Argb:X8}";
    }

    /// <summary>
    /// A style colour: an OcColor that is written to and parsed from its #AARRGGBB text.
    /// </summary>
    public sealed class ComposeColor
    {
        public ComposeColor(OcColor color) => Color = color;

        public OcColor Color { get; set; }

        public OcColor Blend(OcColor other, float fraction) => Color.Blend(other, fraction);

        public static ComposeColor Parse(string text) =>
            new(new OcColor(uint.Parse(text.Trim().TrimStart('#'), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture)));

        public static ComposeColor Parse(OcColor color) => new(color);

        public static implicit operator OcColor(ComposeColor color) => color.Color;

        public override string ToString() => Color.ToString();
    }

    /// <summary>
    /// Named colours of the gauge presets.
    /// </summary>
    public static class Colors
    {
        public static Color Red => new(255, 0, 0);
        public static Color Yellow => new(255, 255, 0);
        public static Color Lime => new(0, 255, 0);
        public static Color Cyan => new(0, 255, 255);
        public static Color Orange => new(255, 165, 0);
    }

    /// <summary>
    /// Colours of the framework's standard palette.
    /// </summary>
    public static class CoreColors
    {
        public static Color Red => Color.Red;
        public static Color Black => Color.Black;
        public static Color White => Color.White;
    }
}
