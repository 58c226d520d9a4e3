using System.Net.Http;

namespace WelmeBex.Utilities.Sync;

/// <summary>
/// The files of a USB device, reached through a web service at an address: a file is read with
/// GET, written with PUT and deleted with DELETE at the address and its path, and a folder's GET
/// gives its file names, one a line. Whichever folder of the app is asked for, on the device it is
/// the folder the user gave for it (<see cref="Settings.ApplicationSettings.ExportLocalPath" />).
/// </summary>
public class WebServiceClient(string httpAddress) : CloudSyncProvider
{
    private readonly HttpClient client = new() { BaseAddress = new Uri(httpAddress) };

    private static string Folder => new Settings.Preferences().Get(nameof(Settings.ApplicationSettings.ExportLocalPath), string.Empty).Trim('/');

    /// <summary>
    /// The file of that name in the device's folder, as the web service's path.
    /// </summary>
    private static string OnDevice(string path) => $"{Folder}/{System.IO.Path.GetFileName(path)}".TrimStart('/');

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
        using var response = await client.PutAsync(OnDevice(path), new StreamContent(stream));
        response.EnsureSuccessStatusCode();
        progress?.Report(1);
    }

    public override async Task<List<FileNamePath>> GetFileNamesAndPath(string path)
    {
        var folder = Folder;
        var names = await client.GetStringAsync(folder.Length == 0 ? "" : folder + "/");
        return names.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(name => new FileNamePath { Name = name, Path = $"{folder}/{name}" })
            .ToList();
    }

    public override async Task<bool> DeleteAsync(string path)
    {
        using var response = await client.DeleteAsync(OnDevice(path));
        return response.IsSuccessStatusCode;
    }

    public override async Task<CloudFileResult> OpenFileAsync(string path) =>
        new() { ResultStream = await client.GetStreamAsync(OnDevice(path)) };
}
