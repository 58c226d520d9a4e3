using WelmeBex.WebServices;

namespace WelmeBex.Utilities;

public static class AppHelpers
{
    /// <summary>
    /// The information website, on the web services' base address, a setting.
    /// </summary>
    public static string WelmeBexInformationWebsite => Shared.BaseAddress.TrimEnd('/');
}
