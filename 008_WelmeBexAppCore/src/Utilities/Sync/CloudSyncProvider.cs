using WelmeBex.Utilities.Logging;

namespace WelmeBex.Utilities.Sync;

/// <summary>
/// A place in the cloud that files are synced to. Its settings (a sign-in, for instance) are kept
/// in <see cref="SettingsDirectory" />, which the sync service sets before it initializes the
/// provider.
/// </summary>
public abstract class CloudSyncProvider
{
    /// <summary>
    /// The id of the local USB device, which is no cloud provider.
    /// </summary>
    public const string UsbAccessId = "usb";

    private readonly Queue<string> pendingLogMessages = new();

    public abstract string Id { get; }

    public abstract string Name { get; }

    public string SettingsDirectory { get; set; }

    public bool IsInitialized { get; protected set; }

    /// <summary>
    /// The user has signed in to the provider once, so it can connect without asking.
    /// </summary>
    public abstract bool IsAuthorized { get; }

    public bool IsLoggedOut { get; protected set; }

    public abstract bool IsConnected { get; }

    /// <summary>
    /// Whether CSV logs are synced as well as the other files.
    /// </summary>
    public virtual bool SyncCsvLogs { get; set; }

    /// <summary>
    /// Reads the provider's settings.
    /// </summary>
    public abstract void Initialize();

    protected virtual void EnsureInitialized()
    {
        if (!IsInitialized)
            Initialize();
    }

    /// <summary>
    /// Signs in, which may open the provider's sign-in page.
    /// </summary>
    public abstract void Connect();

    /// <summary>
    /// Closes the dialog that is shown while connecting; there is none unless a platform shows one.
    /// </summary>
    protected virtual void CloseCloudSyncConnectionDialog()
    {
    }

    /// <summary>
    /// Messages wait here until the provider is connected, then go to the log one by one.
    /// </summary>
    protected void AddPendingLogMessage(string message) => pendingLogMessages.Enqueue(message);

    protected void WriteNextPendingLogMessage()
    {
        if (pendingLogMessages.TryDequeue(out var message))
            this.LogInformation(message);
    }

    public abstract Task SaveFileAsync(string path, Stream stream, IProgress<double> progress);

    public abstract Task<List<FileNamePath>> GetFileNamesAndPath(string path);

    public Task<List<FileNamePath>> GetFileNamesAndPath(CancellationToken cancellationToken, string path)
    {
        cancellationToken.ThrowIfCancellationRequested();
        return GetFileNamesAndPath(path);
    }

    public abstract Task<bool> DeleteAsync(string path);

    public abstract Task<CloudFileResult> OpenFileAsync(string path);

    /// <summary>
    /// The folder of the provider that uploaded files go to.
    /// </summary>
    public virtual string RemoteFolder => "/WelmeBex";

    /// <summary>
    /// Uploads each file saved here into <see cref="RemoteFolder" /> under its name; gives a line
    /// per file.
    /// </summary>
    public async Task<IReadOnlyList<string>> UploadAsync(IEnumerable<FileNamePath> files, IProgress<double> progress, CancellationToken cancellationToken)
    {
        var log = new List<string>();
        foreach (var file in files)
        {
            cancellationToken.ThrowIfCancellationRequested();
            await using var stream = File.OpenRead(LocalPath(file.Path));
            await UploadFileAsync($"{RemoteFolder}/{file.Name}", stream, progress);
            log.Add($"{file.Name} uploaded to {Name}.");
        }
        return log;
    }

    /// <summary>
    /// Where a file saved here is kept: a path with no folder is in <see cref="SettingsDirectory" />.
    /// </summary>
    protected string LocalPath(string path) => Path.Combine(SettingsDirectory ?? string.Empty, path);

    /// <summary>
    /// Writes a file into the provider's remote folder; a provider that saves there already saves.
    /// </summary>
    protected virtual Task UploadFileAsync(string remotePath, Stream stream, IProgress<double> progress) => SaveFileAsync(remotePath, stream, progress);
}
