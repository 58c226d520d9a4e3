// Stands in for the Dropbox.Api package (not served here): a Dropbox account is a folder on this
// machine, so the files the app syncs land there. Only the members the app calls.
namespace Dropbox.Api;

/// <summary>
/// A client for one account. The account's files are kept under the folder named by the
/// DROPBOX_API_STANDIN_FOLDER environment variable (by default "DropboxStandIn" in the user's local
/// application data), in a subfolder per account.
/// </summary>
public class DropboxClient : IDisposable
{
    public DropboxClient(string oauth2RefreshToken, string appKey)
    {
        if (string.IsNullOrEmpty(oauth2RefreshToken))
            throw new ArgumentException("A refresh token is needed.", nameof(oauth2RefreshToken));

        Files = new Files.FilesUserRoutes(Path.Combine(RootFolder, Account.From(oauth2RefreshToken)));
    }

    public Files.FilesUserRoutes Files { get; }

    internal static string RootFolder =>
        Environment.GetEnvironmentVariable("DROPBOX_API_STANDIN_FOLDER") is { Length: > 0 } folder
            ? folder
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DropboxStandIn");

    public void Dispose()
    {
    }
}

/// <summary>
/// An error the service answers with.
/// </summary>
public class ApiException<TError>(TError errorResponse, string message) : Exception(message)
{
    public TError ErrorResponse { get; } = errorResponse;
}

/// <summary>
/// Tokens name their account: the part before the first '.'.
/// </summary>
internal static class Account
{
    internal static string From(string token) => token.Split('.')[0];
}
