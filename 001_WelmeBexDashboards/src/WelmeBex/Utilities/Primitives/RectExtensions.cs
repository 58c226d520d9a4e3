using Microsoft.Maui.Graphics;

namespace WelmeBex.Utilities.Primitives;

public static class RectExtensions
{
    /// <summary>
    /// The rectangle with its corners moved to the nearest lines of a grid of that spacing; a
    /// spacing under 1 leaves it as it is.
    /// </summary>
    public static Rect SnapTo(this Rect rect, float gridSpacing)
    {
        if (gridSpacing < 1)
        {
            return rect;
        }

        double snap(double value) => Math.Round(value / gridSpacing) * gridSpacing;
        return Rect.FromLTRB(snap(rect.Left), snap(rect.Top), snap(rect.Right), snap(rect.Bottom));
    }
}
