namespace WelmeBex.AppCore.Classes;

/// <summary>
/// Texts shared by several screens.
/// </summary>
public static class SharedStringResources
{
    public const string Scan_Tool_Currently_Active = "The scan tool is reading from the vehicle. Try again once it is done.";
}
