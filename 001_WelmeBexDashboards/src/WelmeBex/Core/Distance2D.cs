namespace WelmeBex.Core
{
    public static class Distance2D
    {
        /// <summary>
        /// The distance from point (x1, y1) to point (x2, y2).
        /// </summary>
        public static double Between(double x1, double y1, double x2, double y2) => Math.Sqrt(((x2 - x1) * (x2 - x1)) + ((y2 - y1) * (y2 - y1)));
    }
}
