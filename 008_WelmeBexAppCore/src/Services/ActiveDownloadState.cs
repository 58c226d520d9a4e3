using WelmeBex.InAppPurchasing;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Whether add-on content is being downloaded.
/// </summary>
public interface IActiveDownloadState
{
    bool HasActiveDownloads { get; }
}

/// <summary>
/// Answers from the purchase service's download queue.
/// </summary>
public class ActiveDownloadState(InAppPurchaseService inAppPurchaseService) : IActiveDownloadState
{
    public bool HasActiveDownloads => inAppPurchaseService.HasActiveDownloads;
}
