using Microsoft.Maui.Graphics;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Maui.Graphics
{
    /// <summary>
    /// Shades the face of a button.
    /// </summary>
    public static class OutlineShader
    {
        /// <summary>
        /// The face, round or square, of that height at the centre: a border, the face colour
        /// with a highlight from the start to the end colour over its upper half, and a light
        /// outline.
        /// </summary>
        public static void NormalWithLightBorder(ICanvas canvas, PointF center, float height, OcColor faceColor, OcColor borderColor,
            OcColor lightBorderColor, OcColor highlightStartColor, OcColor highlightEndColor, bool round)
        {
            var border = new RectF(center.X - (height / 2), center.Y - (height / 2), height, height);
            var face = border.Inflate(-height * 0.04F, -height * 0.04F);
            var highlight = new RectF(face.X + (face.Width * 0.1F), face.Y + (face.Height * 0.05F), face.Width * 0.8F, face.Height * 0.5F);
            float radius = round ? height / 2 : height * 0.1F;

            canvas.SaveState();
            canvas.FillColor = borderColor.AsMaui;
            canvas.FillRoundedRectangle(border, radius);
            canvas.FillColor = faceColor.AsMaui;
            canvas.FillRoundedRectangle(face, radius);
            canvas.SetFillPaint(new LinearGradientPaint { StartColor = highlightStartColor.AsMaui, EndColor = highlightEndColor.AsMaui, StartPoint = new Point(0.5, 0.0), EndPoint = new Point(0.5, 1.0) }, highlight);
            canvas.FillRoundedRectangle(highlight, round ? highlight.Height / 2 : radius);
            canvas.StrokeColor = lightBorderColor.AsMaui;
            canvas.StrokeSize = height * 0.02F;
            canvas.DrawRoundedRectangle(face, radius);
            canvas.RestoreState();
        }
    }
}
