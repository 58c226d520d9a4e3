using System.Runtime.CompilerServices;
using WelmeBex.Core.Graphics;

namespace WelmeBex.AppCore.Maps
{
    /// <summary>
    /// Palette of colors for map display, full or reduced.
    /// </summary>
    public class ColorMap
    {
        private readonly Color[] colors;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColorMap(bool useReducedColorSet)
        {
        }

        public Color[] Colors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.colors;
        }
    }
}
