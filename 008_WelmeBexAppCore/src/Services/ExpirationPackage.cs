namespace WelmeBex.AppCore.Services;

/// <summary>
/// The package that lets a build run unlicensed until a date. None is installed, so the build
/// counts as expired and only a licence lets it run its licensed features.
/// </summary>
public static class ExpirationPackage
{
    public static bool Expired => true;
}
