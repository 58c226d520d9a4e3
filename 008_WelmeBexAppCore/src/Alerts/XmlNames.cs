/*
 * Holds the lower-case names of the alert configuration file's elements and attributes as
 * constants in two internal classes, visible only within this assembly.
 */
namespace WelmeBex.AppCore.Alerts;

/// <summary>
/// The element names of the alert configuration file.
/// </summary>
internal static class TagNames
{
    public const string Alerts = "alerts";
    public const string Alert = "alert";
    public const string DefaultActiveActionSettings = "defaultactiveactionsettings";
    public const string DefaultInactiveActionSettings = "defaultinactiveactionsettings";
    public const string ActiveActionSettings = "activeactionsettings";
    public const string InactiveActionSettings = "inactiveactionsettings";
    public const string LoggableItem = "loggableitem";
}

/// <summary>
/// The attribute names of the alert configuration file.
/// </summary>
internal static class AttributeNames
{
    public const string FileVersion = "fileversion";
    public const string TypeName = "typename";
    public const string IsEnabled = "isenabled";
    /// <summary>
    /// Shares its name with the AlertActionType flags enum, whose values combine by bitwise or.
    /// </summary>
    public const string AlertActionType = "alertactiontype";
    public const string SpokenText = "spokentext";
    public const string Threshold = "threshold";
    /// <summary>
    /// Shares its name with AlertThresholdComparison, whose four members are greater than, less
    /// than, equal to and not equal to.
    /// </summary>
    public const string ThresholdComparison = "thresholdcomparison";
}
