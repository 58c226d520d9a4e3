namespace WelmeBex.Mvvm.ViewModels.Customize;

public static class CustomizeResources
{
    /// <summary>
    /// Put before a setting's raw value when it has no name to show.
    /// </summary>
    public const string RAW_ = "Raw: ";
}
