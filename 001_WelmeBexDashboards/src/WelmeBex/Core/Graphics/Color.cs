namespace WelmeBex.Core.Graphics
{
    /// <summary>
    /// An ARGB colour as the gauges store it, with the name it was picked under, if any.
    /// </summary>
    public readonly struct Color : IEquatable<Color>
    {
        private readonly uint argb;
        private readonly string name;

        public Color(uint argb) : this(argb, null) { }

        public Color(int r, int g, int b) : this(0xFF000000 | ((uint)(byte)r << 16) | ((uint)(byte)g << 8) | (byte)b, null) { }

        /// <summary>
        /// An opaque grey of the given level, 0 (black) to 255 (white).
        /// </summary>
        public Color(int grey) : this(0xFF000000 | ((uint)(byte)grey << 16) | ((uint)(byte)grey << 8) | (byte)grey, null) { }

        /// <summary>
        /// The colour a file names: a standard name or #AARRGGBB.
        /// </summary>
        public Color(string text) => this = ColorManager.Instance.GetColor(text);

        public Color(uint argb, string name)
        {
            this.argb = argb;
            this.name = name;
        }

        public static Color Black => new(0xFF000000, StandardColorNames.Black);
        public static Color White => new(0xFFFFFFFF, StandardColorNames.White);
        public static Color Red => new(0xFFFF0000, StandardColorNames.Red);

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        /// <summary>
        /// The colour as #AARRGGBB.
        /// </summary>
        public int AsInt32AlphaRGB => (int)argb;

        public string Hex => $"#{argb:X8}";

        /// <summary>
        /// The name the colour was picked under, else its hex form; ColorManager reads both back.
        /// </summary>
        public string ColorName => name ?? Hex;

        public string Name => ColorName;

        public Microsoft.Maui.Graphics.Color AsMaui => Microsoft.Maui.Graphics.Color.FromRgba(R, G, B, A);

        public Microsoft.Maui.Graphics.Color GetColor() => AsMaui;

        public static Color Argb(int a, int r, int g, int b) =>
            new(((uint)(byte)a << 24) | ((uint)(byte)r << 16) | ((uint)(byte)g << 8) | (byte)b);

        public static Color FromRgb(int r, int g, int b) => Argb(255, r, g, b);

        public static Color FromRgba(int r, int g, int b, int a = 255) => Argb(a, r, g, b);

        public static Color FromAlphaRGB(int argb) => new((uint)argb);

        /// <summary>
        /// A grey: white 0 is black and 1 is white; alpha likewise from 0 to 1.
        /// </summary>
        public static Color FromWhite(float white, float alpha = 1.0F)
        {
            int level = ToByte(white);
            return Argb(ToByte(alpha), level, level, level);
        }

        public static Color FromMaui(Microsoft.Maui.Graphics.Color color)
        {
            color.ToRgba(out byte r, out byte g, out byte b, out byte a);
            return Argb(a, r, g, b);
        }

        public Color WithAlpha(float alpha) => Argb(ToByte(alpha), R, G, B);

        private static int ToByte(float fraction) => (int)Math.Round(Math.Clamp(fraction, 0.0F, 1.0F) * 255.0F);

        public static explicit operator int(Color color) => (int)color.argb;

        public static explicit operator uint(Color color) => color.argb;

        public static implicit operator Microsoft.Maui.Graphics.Color(Color color) => color.AsMaui;

        public bool Equals(Color other) => argb == other.argb;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => (int)argb;

        public static bool operator ==(Color left, Color right) => left.Equals(right);

        public static bool operator !=(Color left, Color right) => !left.Equals(right);

        public override string ToString() => ColorName;
    }
}
