/*
 * Keeps the add-on downloads, waiting and running, in one list, and every read or write of it
 * locks the list itself. Enqueue accepts one download per product and starts as many waiting ones
 * as there are free places. When a download completes it is removed and the success or failure
 * event is raised according to its final state. The next waiting downloads then start, and
 * AllDownloadsComplete is raised once the list is empty. Stopping a waiting download only drops it
 * from the list, while a running one is told to stop.
 */
namespace WelmeBex.InAppPurchasing;

/// <summary>
/// Runs add-on downloads, at most a given number at a time, the others waiting in order.
/// </summary>
internal class AddOnDownloadQueue
{
    /// <summary>
    /// A limit of zero or below lets no download start, because the number of free places then
    /// never rises above zero.
    /// </summary>
    private readonly int maxNumberOfConcurrentDownloads;
    private readonly List<AddOnDownload> downloads = new();

    internal AddOnDownloadQueue(int maxNumberOfConcurrentDownloads)
    {
        this.maxNumberOfConcurrentDownloads = maxNumberOfConcurrentDownloads;
    }

    internal event EventHandler<AddOnDownloadEventArgs> DownloadCompletedSuccessfully;
    internal event EventHandler<AddOnDownloadEventArgs> DownloadFailed;
    internal event EventHandler AllDownloadsComplete;

    /// <summary>
    /// The channel that new downloads are fetched from
    /// </summary>
    internal string FeatureDownloadChannel { get; set; }

    /// <summary>
    /// Returns a copy made under the lock, so callers can walk through it while downloads change
    /// state.
    /// </summary>
    internal List<AddOnDownload> ActiveDownloads
    {
        get
        {
            lock (downloads)
            {
                return downloads.Where(download => download.State == DownloadState.Active).ToList();
            }
        }
    }

    internal int NumberOfActiveDownloads => ActiveDownloads.Count;

    /// <summary>
    /// True while any download is waiting or running
    /// </summary>
    internal bool HasPendingAddOnDownloads
    {
        get
        {
            lock (downloads)
            {
                return downloads.Count > 0;
            }
        }
    }

    /// <summary>
    /// Queues the download and starts it when a place is free; false when the product is
    /// downloading or waiting already.
    /// </summary>
    internal bool Enqueue(AddOnDownload download)
    {
        lock (downloads)
        {
            // The duplicate check compares product identifiers with every download in the list,
            // whether it is waiting or running.
            if (downloads.Any(queued => queued.ProductIdentifier == download.ProductIdentifier))
            {
                return false;
            }
            // The handler is attached before startWaitingDownloads can start the download, so a
            // completion after Start reaches Download_DownloadComplete.
            download.DownloadComplete += Download_DownloadComplete;
            downloads.Add(download);
            startWaitingDownloads();
        }
        return true;
    }

    internal void StopDownload(string productIdentifier)
    {
        AddOnDownload download;
        lock (downloads)
        {
            download = downloads.FirstOrDefault(queued => queued.ProductIdentifier == productIdentifier);
            // A waiting download has no transfer to cancel; it just leaves the queue.
            if (download?.State == DownloadState.Waiting)
            {
                downloads.Remove(download);
                return;
            }
        }
        // A running download stays in the list and leaves only when its completion reaches
        // Download_DownloadComplete.
        download?.StopDownload();
    }

    internal void StopAllDownloads()
    {
        List<AddOnDownload> running;
        lock (downloads)
        {
            downloads.RemoveAll(download => download.State == DownloadState.Waiting);
            running = downloads.ToList();
        }
        running.ForEach(download => download.StopDownload());
    }

    private void startWaitingDownloads()
    {
        // With a limit of 3, 2 active and 4 waiting, freePlaces is 1 and only the earliest waiting
        // download starts. Every caller holds the lock on downloads.
        int freePlaces = maxNumberOfConcurrentDownloads - downloads.Count(download => download.State == DownloadState.Active);
        foreach (AddOnDownload download in downloads.Where(download => download.State == DownloadState.Waiting).Take(freePlaces).ToList())
        {
            download.Start();
        }
    }

    private void Download_DownloadComplete(object sender, EventArgs e)
    {
        var download = (AddOnDownload)sender;
        lock (downloads)
        {
            downloads.Remove(download);
        }
        // A download that ends in any other state is removed without raising either event.
        if (download.State == DownloadState.Completed)
        {
            DownloadCompletedSuccessfully?.Invoke(this, new AddOnDownloadEventArgs(download));
        }
        else if (download.State == DownloadState.Failed)
        {
            DownloadFailed?.Invoke(this, new AddOnDownloadEventArgs(download));
        }
        bool allDownloadsComplete;
        lock (downloads)
        {
            // Refilling and the emptiness check share one lock, so AllDownloadsComplete is raised
            // only when no waiting download was started in place of the one that finished.
            startWaitingDownloads();
            allDownloadsComplete = downloads.Count == 0;
        }
        if (allDownloadsComplete)
        {
            AllDownloadsComplete?.Invoke(this, EventArgs.Empty);
        }
    }
}
