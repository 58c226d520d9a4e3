/*
 * Builds a fixed palette once, spreading hues evenly from blue down to red, and exposes that
 * palette as an array.
 */
using System.Runtime.CompilerServices;
using WelmeBex.Core.Graphics;

namespace WelmeBex.AppCore.Maps
{
    public class ColorMap
    {
        private readonly Color[] colors;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColorMap(bool useReducedColorSet)
        {
            // From blue for the lowest values through green and yellow to red for the highest.
            int count = useReducedColorSet ? 4 : 16;
            this.colors = new Color[count];
            for (int i = 0; i < count; i++)
            {
                // Hue falls linearly from 240 to 0 degrees and is divided by 360 for FromHsla;
                // with four colours the hues are 240, 160, 80 and 0.
                double hue = 240.0 * (count - 1 - i) / (count - 1);
                this.colors[i] = Color.FromMaui(Microsoft.Maui.Graphics.Color.FromHsla(hue / 360, 1, 0.5));
            }
        }

        public Color[] Colors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.colors;
        }
    }
}
