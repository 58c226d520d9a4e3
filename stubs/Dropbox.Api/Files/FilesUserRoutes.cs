// Stands in for the Dropbox.Api package (not served here): the file routes, on a folder of this
// machine that holds the account's files.
namespace Dropbox.Api.Files;

/// <summary>
/// Maps each Dropbox path onto a file under the account's local folder, so uploads, listings,
/// downloads and deletes work on this machine's disk.
/// </summary>
public class FilesUserRoutes
{
    private readonly string accountFolder;

    internal FilesUserRoutes(string accountFolder) => this.accountFolder = accountFolder;

    /// <summary>
    /// Dropbox paths start with '/', the root being "".
    /// </summary>
    private string LocalPath(string path) => Path.Combine(accountFolder, path.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));

    public async Task<FileMetadata> UploadAsync(string path, WriteMode mode = null, Stream body = null)
    {
        var localPath = LocalPath(path);
        if (mode is not WriteMode.Overwrite && File.Exists(localPath))
            throw new ApiException<UploadError>(new UploadError(), $"path/conflict/file/ '{path}'");

        Directory.CreateDirectory(Path.GetDirectoryName(localPath)!);
        await using (var file = File.Create(localPath))
            if (body != null)
                await body.CopyToAsync(file);

        return new FileMetadata(Path.GetFileName(localPath), "/" + path.TrimStart('/'));
    }

    public Task<ListFolderResult> ListFolderAsync(string path)
    {
        var localPath = LocalPath(path);
        if (!Directory.Exists(localPath))
            throw new ApiException<ListFolderError>(new ListFolderError(), $"path/not_found/ '{path}'");

        var folder = "/" + path.Trim('/');
        // Every entry comes in one result with no paging, unlike the library, whose results can
        // continue through ListFolderContinueAsync.
        var entries = Directory.GetFiles(localPath).Select(f => (Metadata)new FileMetadata(Path.GetFileName(f), Path.Combine(folder, Path.GetFileName(f)).Replace('\\', '/')))
            .Concat(Directory.GetDirectories(localPath).Select(d => new FolderMetadata(Path.GetFileName(d), Path.Combine(folder, Path.GetFileName(d)).Replace('\\', '/'))))
            .ToList();
        return Task.FromResult(new ListFolderResult(entries));
    }

    public Task<DownloadResponse> DownloadAsync(string path)
    {
        var localPath = LocalPath(path);
        if (!File.Exists(localPath))
            throw new ApiException<DownloadError>(new DownloadError(), $"path/not_found/ '{path}'");

        return Task.FromResult(new DownloadResponse(localPath));
    }

    public Task<DeleteResult> DeleteV2Async(string path)
    {
        var localPath = LocalPath(path);
        if (File.Exists(localPath))
            File.Delete(localPath);
        else if (Directory.Exists(localPath))
            Directory.Delete(localPath, true);
        else
            throw new ApiException<DeleteError>(new DeleteError(), $"path_lookup/not_found/ '{path}'");

        // A deleted folder comes back as FileMetadata here; the library gives FolderMetadata.
        return Task.FromResult(new DeleteResult(new FileMetadata(Path.GetFileName(localPath), path)));
    }
}

public class WriteMode
{
    public sealed class Add : WriteMode
    {
        public static readonly Add Instance = new();
    }

    public sealed class Overwrite : WriteMode
    {
        public static readonly Overwrite Instance = new();
    }
}

public abstract class Metadata(string name, string pathDisplay)
{
    public string Name { get; } = name;

    public string PathDisplay { get; } = pathDisplay;

    public bool IsFile => this is FileMetadata;

    public bool IsFolder => this is FolderMetadata;
}

public class FileMetadata(string name, string pathDisplay) : Metadata(name, pathDisplay);

public class FolderMetadata(string name, string pathDisplay) : Metadata(name, pathDisplay);

public class ListFolderResult(IList<Metadata> entries)
{
    public IList<Metadata> Entries { get; } = entries;
}

public class DeleteResult(Metadata metadata)
{
    public Metadata Metadata { get; } = metadata;
}

public class UploadError;

public class ListFolderError;

public class DeleteError;

public class DownloadError;

public class DownloadResponse(string localPath)
{
    public Task<Stream> GetContentAsStreamAsync() => Task.FromResult<Stream>(File.OpenRead(localPath));
}
