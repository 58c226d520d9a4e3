namespace WelmeBex.Mvvm.Core.Resources;

/// <summary>
/// Glyphs of the Font Awesome icon font.
/// </summary>
public static class FontAwesomeIcons
{
    public const string TrashCan = "\uf2ed";
}
