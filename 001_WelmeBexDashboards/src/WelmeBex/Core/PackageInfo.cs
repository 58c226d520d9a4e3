namespace WelmeBex.Core
{
    /// <summary>
    /// The version and build of this package, as written into the files it saves.
    /// </summary>
    public static class PackageInfo
    {
        public static PackageVersion Version { get; } = new(typeof(PackageInfo).Assembly.GetName().Version?.ToString(3) ?? "0.0.0");

        public static PackageVersion Build { get; } = new(typeof(PackageInfo).Assembly.GetName().Version?.Revision.ToString(CultureInfo.InvariantCulture) ?? "0");
    }

    /// <summary>
    /// A version number in its canonical text form.
    /// </summary>
    public sealed record PackageVersion(string Canonical);
}
