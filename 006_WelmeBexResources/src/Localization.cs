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

    /// <summary>
    /// The general string named by the key, or the key itself where there is none.
    /// </summary>
    public static string Translation(string key) => typeof(General.Strings).GetProperty(key)?.GetValue(null) as string ?? key;
}
