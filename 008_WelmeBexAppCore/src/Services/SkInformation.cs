namespace WelmeBex.AppCore.Services;

/// <summary>
/// What the app is unlocked with: the product purchased, if any; IsApplicable in simulation mode.
/// </summary>
public class SkInformation
{
    public bool? IsApplicable { get; init; }

    public string? ProductId { get; init; }
}
