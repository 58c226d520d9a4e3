namespace WelmeBex.Utilities.Sync;

/// <summary>
/// A file by its name and its full path.
/// </summary>
public class FileNamePath
{
    public string Name { get; set; }

    public string Path { get; set; }
}

/// <summary>
/// A file read from a cloud provider.
/// </summary>
public class CloudFileResult
{
    public Stream ResultStream { get; init; }
}
