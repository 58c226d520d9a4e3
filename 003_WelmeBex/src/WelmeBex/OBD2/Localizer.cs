namespace WelmeBex.OBD2;

/// <summary>
/// Puts the library's texts together for display.
/// </summary>
internal sealed class Localizer
{
    internal static Localizer Instance { get; } = new Localizer();

    /// <summary>
    /// The label followed by the value, such as "Snapshot #" and 3 giving "Snapshot #3".
    /// </summary>
    internal string ToUIString(string label, object value)
    {
        return $"{label}{value}";
    }
}
