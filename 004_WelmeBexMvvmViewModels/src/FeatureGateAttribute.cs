namespace WelmeBex.Mvvm.ViewModels;

/// <summary>
/// Marks a command as part of one of the app's features; nothing in the program reads it.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed class FeatureGateAttribute(string featureId) : Attribute
{
    public string FeatureId { get; } = featureId;
}

/// <summary>
/// The features that commands are marked with.
/// </summary>
public static class FeatureIds
{
    public const string TroubleCodeReading = nameof(TroubleCodeReading);
}
