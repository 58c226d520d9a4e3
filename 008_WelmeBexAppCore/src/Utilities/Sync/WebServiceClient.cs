using System.Net.Http;

namespace WelmeBex.Utilities.Sync;

/// <summary>
/// The files of a USB device, reached through a web service at an address: a file is read with
/// GET, written with PUT and deleted with DELETE at the address and its path, and a folder's GET
/// gives its file names, one a line.
/// </summary>
public class WebServiceClient(string httpAddress) : CloudSyncProvider
{
    private readonly HttpClient client = new() { BaseAddress = new Uri(httpAddress) };

    public override string Id => UsbAccessId;

    public override string Name => "USB Device";

    public override bool IsAuthorized => true;

    public override bool IsConnected => true;

    public override void Initialize() => IsInitialized = true;

    public override void Connect()
    {
    }

    public override async Task SaveFileAsync(string path, Stream stream, IProgress<double> progress)
    {
        using var response = await client.PutAsync(path.TrimStart('/'), new StreamContent(stream));
        response.EnsureSuccessStatusCode();
        progress?.Report(1);
    }

    public override async Task<List<FileNamePath>> GetFileNamesAndPath(string path)
    {
        var folder = path.TrimEnd('/');
        var names = await client.GetStringAsync(folder.TrimStart('/') + "/");
        return names.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(name => new FileNamePath { Name = name, Path = $"{folder}/{name}" })
            .ToList();
    }

    public override async Task<bool> DeleteAsync(string path)
    {
        using var response = await client.DeleteAsync(path.TrimStart('/'));
        return response.IsSuccessStatusCode;
    }

    public override async Task<CloudFileResult> OpenFileAsync(string path) =>
        new() { ResultStream = await client.GetStreamAsync(path.TrimStart('/')) };
}
