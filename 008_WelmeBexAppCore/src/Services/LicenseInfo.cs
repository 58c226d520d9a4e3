namespace WelmeBex.AppCore.Services;

/// <summary>
/// The licence that the licence check found: whether it has expired, and its type.
/// </summary>
public record LicenseInfo(bool Expired, LicenseType Type);

public enum LicenseType
{
    Pro
}
