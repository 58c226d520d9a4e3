using System.Text.Json;
using Dropbox.Api;
using Dropbox.Api.Files;
using Microsoft.Maui.Authentication;
using WelmeBex.Utilities.Sync;

#nullable enable

namespace WelmeBex.AppCore.Sync;

/// <summary>
/// Dropbox through its API: the user signs in once in the browser, and the refresh token it gives
/// is kept in the provider's settings folder for the next connections.
/// </summary>
public abstract partial class DropboxSyncProvider
{
    private const string AppKey = "welmebex";
    private const string RedirectUri = "welmebex://dropbox-auth";

    private DropboxUserLogin? userLogin;
    private DropboxClient? client;

    public override string Id => "dropbox";

    public override string Name => "Dropbox";

    public override bool IsAuthorized => userLogin != null;

    public override bool IsConnected => client != null;

    private string? LoginFile => SettingsDirectory == null ? null : Path.Combine(SettingsDirectory, "dropbox.json");

    /// <summary>
    /// Reads the sign-in kept by an earlier connection.
    /// </summary>
    public override void Initialize()
    {
        if (LoginFile != null && File.Exists(LoginFile))
        {
            using var document = JsonDocument.Parse(File.ReadAllText(LoginFile));
            var root = document.RootElement;
            userLogin = new DropboxUserLogin
            {
                AccessToken = root.GetProperty(nameof(DropboxUserLogin.AccessToken)).GetString(),
                RefreshToken = root.GetProperty(nameof(DropboxUserLogin.RefreshToken)).GetString()!,
                ExpiresAt = root.GetProperty(nameof(DropboxUserLogin.ExpiresAt)).ValueKind == JsonValueKind.Null ? null : root.GetProperty(nameof(DropboxUserLogin.ExpiresAt)).GetDateTime(),
            };
        }

        IsInitialized = true;
    }

    protected override void EnsureInitialized() => InitializeCore();

    /// <summary>
    /// Signs in through the browser unless a refresh token is kept, then opens the client.
    /// </summary>
    public override void Connect()
    {
        if (userLogin == null)
        {
            var state = Guid.NewGuid().ToString("N");
            var authorizeUri = DropboxOAuth2Helper.GetAuthorizeUri(OAuthResponseType.Code, AppKey, RedirectUri, state, TokenAccessType.Offline);
            var result = AuthenticateAsync(authorizeUri, new Uri(RedirectUri)).GetAwaiter().GetResult();

            if (result.State != state)
                throw new InvalidOperationException("The sign-in answered another request.");

            var response = DropboxOAuth2Helper.ProcessCodeFlowAsync(result.Code, AppKey, redirectUri: RedirectUri).GetAwaiter().GetResult();
            userLogin = new DropboxUserLogin { AccessToken = response.AccessToken, RefreshToken = response.RefreshToken, ExpiresAt = response.ExpiresAt };

            if (LoginFile != null)
            {
                Directory.CreateDirectory(SettingsDirectory!);
                File.WriteAllText(LoginFile, JsonSerializer.Serialize(new { userLogin.AccessToken, userLogin.RefreshToken, userLogin.ExpiresAt }));
            }
        }

        client = new DropboxClient(userLogin.RefreshToken, AppKey);
        IsLoggedOut = false;
    }

    /// <summary>
    /// Opens Dropbox's sign-in page and waits for it to send the code back to the app.
    /// </summary>
    protected virtual async Task<DropboxAuthenticationResult> AuthenticateAsync(Uri authorizeUri, Uri callbackUri)
    {
        var result = await WebAuthenticator.Default.AuthenticateAsync(authorizeUri, callbackUri);
        return new DropboxAuthenticationResult { Code = result.Properties["code"], State = result.Properties["state"] };
    }

    /// <summary>
    /// Keeps the file on this device until <see cref="CloudSyncProvider.UploadAsync" /> sends it to
    /// Dropbox.
    /// </summary>
    public override async Task SaveFileAsync(string path, Stream stream, IProgress<double> progress)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(LocalPath(path))!);
        await using (var file = File.Create(LocalPath(path)))
            await stream.CopyToAsync(file);
        progress?.Report(1);
    }

    protected override async Task UploadFileAsync(string remotePath, Stream stream, IProgress<double> progress)
    {
        EnsureInitializedAndLoggedIn();
        await client!.Files.UploadAsync(remotePath, WriteMode.Overwrite.Instance, body: stream);
        progress?.Report(1);
    }

    /// <summary>
    /// The files uploaded: whichever folder of the app is asked for, in Dropbox it is
    /// <see cref="CloudSyncProvider.RemoteFolder" />.
    /// </summary>
    public override async Task<List<FileNamePath>> GetFileNamesAndPath(string path)
    {
        EnsureInitializedAndLoggedIn();
        try
        {
            var folder = await client!.Files.ListFolderAsync(RemoteFolder);
            return folder.Entries.Where(entry => entry.IsFile).Select(entry => new FileNamePath { Name = entry.Name, Path = entry.PathDisplay }).ToList();
        }
        catch (ApiException<ListFolderError>)
        {
            return [];
        }
    }

    public override async Task<CloudFileResult> OpenFileAsync(string path)
    {
        EnsureInitializedAndLoggedIn();
        var response = await client!.Files.DownloadAsync(path);
        return new CloudFileResult { ResultStream = await response.GetContentAsStreamAsync() };
    }

    public override async Task<bool> DeleteAsync(string path)
    {
        EnsureInitializedAndLoggedIn();
        try
        {
            await client!.Files.DeleteV2Async(path);
            return true;
        }
        catch (ApiException<DeleteError>)
        {
            return false;
        }
    }
}
