namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// The box in a gauge's bottom right corner that a drag in edit mode resizes the gauge from.
    /// </summary>
    internal readonly struct ResizeBox
    {
        private const float Margin = 4.0F;

        public ResizeBox(float width, float height)
        {
            float side = Math.Min(width, height) * 0.15F;
            Left = width - Margin - side;
            Top = height - Margin - side;
        }

        public float Left { get; }

        public float Top { get; }

        public float HorizontalMargin => Margin;

        public float VerticalMargin => Margin;

        public bool Contains(float x, float y) => x >= Left && y >= Top;
    }
}
