namespace WelmeBex.AppCore.Services;

/// <summary>
/// The last licence check made online, and until when it holds.
/// </summary>
public class OnlineLicenseCheck
{
    public required LicenseType LicenseType { get; init; }

    public required DateTime ValidUntil { get; init; }

    /// <summary>
    /// An expired licence still holds while an online check of its type has not run out.
    /// </summary>
    public static bool StillValidForLicense(LicenseInfo licenseInfo, OnlineLicenseCheck? onlineLicenseCheck) =>
        onlineLicenseCheck is not null && onlineLicenseCheck.LicenseType == licenseInfo.Type && DateTime.UtcNow < onlineLicenseCheck.ValidUntil;
}
