/*
 * Icon file names kept as string constants, each ending in 32.png, so every use of an icon names
 * its file through one constant rather than a literal.
 */
namespace WelmeBex.Resx;

/// <summary>
/// The icons of the diagnostic report's rows (blank placeholders).
/// </summary>
public static class Images
{
    public const string Success = "Success32.png";
    public const string Critical = "Critical32.png";
    public const string Info = "Info32.png";
    public const string Warning = "Warning32.png";
    public const string Offline = "Offline32.png";
    public const string ObdI = "ObdI32.png";
    public const string ObdII = "ObdII32.png";
    public const string WWH = "WWH32.png";
    /// <summary>
    /// The lamp icons come in pairs, one name for the lamp on and one for off.
    /// </summary>
    public const string SquareLampOn = "SquareLampOn32.png";
    public const string SquareLampOff = "SquareLampOff32.png";
    public const string CheckEngineLamp = "CheckEngineLamp32.png";
    public const string CheckEngineLampOff = "CheckEngineLampOff32.png";
    public const string PinOff = "PinOff32.png";
    public const string NotSure = "NotSure32.png";
    public const string Inactive = "Inactive32.png";
}
