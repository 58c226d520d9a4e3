/*
 * Gathers display settings for an HTML web view; as a readonly struct with init-only members,
 * values are fixed in an object initializer.
 */
namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// A default instance has every flag false and a null base URL.
/// </summary>
public readonly struct HtmlWebViewDisplayOptions
{
    private readonly bool mDisplayModal;
    private readonly bool mDisplayFullScreen;
    private readonly string? mBaseUrl;
    private readonly bool mWaitUntilClosed;

    public bool DisplayModal
    {
        init => mDisplayModal = value;
    } // DisplayModal

    public bool DisplayFullScreen
    {
        init => mDisplayFullScreen = value;
    } // DisplayFullScreen

    public string? BaseUrl
    {
        init => mBaseUrl = value;
    } // BaseUrl

    public bool WaitUntilClosed
    {
        init => mWaitUntilClosed = value;
    } // WaitUntilClosed
} // HtmlWebViewDisplayOptions
