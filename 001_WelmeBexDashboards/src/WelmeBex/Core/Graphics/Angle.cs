/*
 * Stores a scale angle in degrees, derives radians on demand, and is built only through
 * FromDegrees because the constructor is private.
 */
namespace WelmeBex.Core.Graphics
{
    /// <summary>
    /// An angle of a gauge's scale.
    /// </summary>
    public readonly struct Angle
    {
        private Angle(double degrees) => Degrees = degrees;

        public double Degrees { get; }

        /// <summary>
        /// Example: 90 degrees gives 90 * pi / 180, about 1.5708.
        /// </summary>
        public double Radians => Degrees * Math.PI / 180.0;

        public static Angle FromDegrees(double degrees) => new(degrees);

        public override string ToString() => Degrees.ToString(CultureInfo.InvariantCulture);
    }
}
