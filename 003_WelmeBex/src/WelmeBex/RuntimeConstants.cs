namespace WelmeBex;

/// <summary>
/// The version of this library, read from its assembly.
/// </summary>
internal static class RuntimeConstants
{
    private static readonly System.Version AssemblyVersion = typeof(RuntimeConstants).Assembly.GetName().Version;

    internal static int SoftwareMajorVersion => AssemblyVersion.Major;

    /// <summary>
    /// The release and build numbers, such as "2.17".
    /// </summary>
    internal static string SoftwareShortVersion => $"{AssemblyVersion.Minor}.{AssemblyVersion.Build}";
}
