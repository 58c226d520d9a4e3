namespace WelmeBex.InAppPurchasing;

/// <summary>
/// A download of a product view model's content that has not started yet
/// </summary>
internal class DownloadInfo : IDownloadInfo
{
    private readonly InAppProductViewModel productViewModel;

    internal DownloadInfo(InAppProductViewModel productViewModel)
    {
        this.productViewModel = productViewModel;
    }

    public long BytesReceived => 0;
    public long TotalBytesToReceive => 0;
    public bool SupportsPause => false;
    public DownloadState State => DownloadState.Waiting;
    public List<string> ProductIdentifiers => new() { productViewModel.ProductIdentifier };
    public string FormattedDownloadStatusString => string.Empty;
    public float DownloadPercentage => 0;

    public void StopDownload()
    {
    }
}
