/*
 * Holds what an app reports about itself: an optional channel given at construction, plus a
 * required app name, platform and version set through object initializers. Only this assembly can
 * read the values back, because the getters are internal.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing;

public class FeatureVersionConfiguration
{
    private readonly string? channel;
    private readonly string? appName;
    private readonly string? platform;
    private readonly string? appVersion;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal FeatureVersionConfiguration(string? channel = null) => this.channel = channel;

    /// <summary>
    /// Returns null when no channel was given, so check HasChannel first.
    /// </summary>
    internal string Channel { [MethodImpl(MethodImplOptions.NoInlining)] get => channel!; }
    internal bool HasChannel { [MethodImpl(MethodImplOptions.NoInlining)] get => !string.IsNullOrEmpty(channel); }

    public required string AppName
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal get => appName!;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init => appName = value;
    }


    public required string Platform
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal get => platform!;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init => platform = value;
    }

    public required string AppVersion
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal get => appVersion!;
        [MethodImpl(MethodImplOptions.NoInlining)]
        init => appVersion = value;
    }


    /// <summary>
    /// True only when all three app fields are non-empty. The required members force an assignment
    /// at compile time but still accept empty strings.
    /// </summary>
    internal bool HasAppInformation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => !string.IsNullOrEmpty(appName) && !string.IsNullOrEmpty(platform) && !string.IsNullOrEmpty(appVersion);
    }
}
