// Stands in for the Dropbox.Api package (not served here): its sign-in. No service is asked; any
// authorization code is taken, and the tokens it gives name one account on this machine.
namespace Dropbox.Api;

public enum OAuthResponseType
{
    Code,
}

public enum TokenAccessType
{
    Legacy,
    Online,
    Offline,
}

public class OAuth2Response(string accessToken, string refreshToken, DateTime? expiresAt)
{
    public string AccessToken { get; } = accessToken;

    public string RefreshToken { get; } = refreshToken;

    public DateTime? ExpiresAt { get; } = expiresAt;
}

public static class DropboxOAuth2Helper
{
    /// <summary>
    /// The page where the user would sign in; it sends the code and the state back to the redirect
    /// URI.
    /// </summary>
    public static Uri GetAuthorizeUri(OAuthResponseType oauthResponseType, string clientId, string redirectUri, string state = null, TokenAccessType tokenAccessType = TokenAccessType.Legacy)
    {
        var query = $"response_type=code&client_id={Uri.EscapeDataString(clientId)}&redirect_uri={Uri.EscapeDataString(redirectUri)}&token_access_type={tokenAccessType.ToString().ToLowerInvariant()}";
        if (state != null)
            query += $"&state={Uri.EscapeDataString(state)}";
        return new Uri("https://www.dropbox.com/oauth2/authorize?" + query);
    }

    /// <summary>
    /// Trades the code for tokens of the account named "standin": the access token expires after
    /// four hours, the refresh token doesn't.
    /// </summary>
    public static Task<OAuth2Response> ProcessCodeFlowAsync(string code, string appKey, string appSecret = null, string redirectUri = null)
    {
        if (string.IsNullOrEmpty(code))
            throw new ArgumentException("No authorization code.", nameof(code));

        return Task.FromResult(new OAuth2Response("standin.access." + code, "standin.refresh." + code, DateTime.UtcNow.AddHours(4)));
    }
}
