namespace WelmeBex.Utilities.Sync;

/// <summary>
/// The cloud providers that files are synced to.
/// </summary>
public interface ICloudSyncService
{
    void Initialize();

    Task<IReadOnlyList<CloudSyncProvider>> GetProvidersAsync();

    Task<T> FindProviderAsync<T>() where T : CloudSyncProvider;

    /// <summary>
    /// Adds the provider of the web service at the address.
    /// </summary>
    void AddProvider(string httpAddress);

    /// <summary>
    /// Uploads the files to the provider; gives a line per file that tells how it went.
    /// </summary>
    Task<IReadOnlyList<string>> UploadAsync(string providerId, IEnumerable<FileNamePath> files, IProgress<double> progress, CancellationToken cancellationToken);
}
