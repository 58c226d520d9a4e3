/*
 * Adds a feature identifier and the local directory and zip file paths a download uses to the
 * version query settings; both paths are stored as given.
 */
namespace WelmeBex.WebServices.Downloads;

public class FeatureDownloadConfiguration : FeatureVersionConfiguration
{
    private readonly string downloadZipFilePath;
    private readonly string localFileDirectoryPath;

    public FeatureDownloadConfiguration(string featureIdentifier, string localFileDirectory, string downloadZipFile, string? channel = null)
        : base(channel)
    {
        FeatureIdentifier = featureIdentifier;
        localFileDirectoryPath = localFileDirectory;
        downloadZipFilePath = downloadZipFile;
    }

    public string FeatureIdentifier { get; }

    /// <summary>
    /// The path is resolved on each read, so a relative path resolves against the current working
    /// directory at that moment, not at construction.
    /// </summary>
    public string LocalFileDirectory => new DirectoryInfo(localFileDirectoryPath).FullName;

    public string DownloadZipFilePath =>
        new FileInfo(downloadZipFilePath).FullName;
}
