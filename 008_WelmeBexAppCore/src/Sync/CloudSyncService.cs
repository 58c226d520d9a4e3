using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Sync;

namespace WelmeBex.AppCore.Sync;

/// <summary>
/// The cloud providers the app offers, each keeping its settings in a folder of the app's data.
/// </summary>
public class CloudSyncService(IEnumerable<CloudSyncProvider> providers, IDirectoryService directoryService) : ICloudSyncService
{
    private readonly List<CloudSyncProvider> providers = providers.ToList();

    public void Initialize()
    {
        foreach (var provider in providers)
        {
            provider.SettingsDirectory = Path.Combine(directoryService.AppDataDirectory, "CloudSync", provider.Id);
            provider.Initialize();
        }
    }

    public void AddProvider(string httpAddress)
    {
        var provider = new WebServiceClient(httpAddress) { SettingsDirectory = Path.Combine(directoryService.AppDataDirectory, "CloudSync", CloudSyncProvider.UsbAccessId) };
        provider.Initialize();
        // The USB device is one place: a folder entered again replaces the provider added before.
        providers.RemoveAll(existing => existing.Id == provider.Id);
        providers.Add(provider);
    }

    public Task<IReadOnlyList<CloudSyncProvider>> GetProvidersAsync() => Task.FromResult<IReadOnlyList<CloudSyncProvider>>(providers);

    public Task<T> FindProviderAsync<T>() where T : CloudSyncProvider => Task.FromResult(providers.OfType<T>().FirstOrDefault());

    public Task<IReadOnlyList<string>> UploadAsync(string providerId, IEnumerable<FileNamePath> files, IProgress<double> progress, CancellationToken cancellationToken)
        => providers.Single(provider => provider.Id == providerId).UploadAsync(files, progress, cancellationToken);
}
