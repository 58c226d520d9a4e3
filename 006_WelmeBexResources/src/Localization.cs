using System.Globalization;
using System.Resources;
using WelmeBex.Resources.Units;

namespace WelmeBex.Resources;

public static class Localization
{
    private static CultureInfo _culture;

    /// <summary>
    /// Only code inside Localization can assign this; it starts null.
    /// </summary>
    public static CultureInfo Culture { get; private set; }
}
