namespace WelmeBex.Utilities.Sync;

/// <summary>
/// A file by its name and its full path; a file given by its name alone is at its name, in the
/// folder of the provider that keeps it.
/// </summary>
public class FileNamePath
{
    private string path;

    public string Name { get; set; }

    public string Path { get => path ?? Name; set => path = value; }
}

/// <summary>
/// A file read from a cloud provider.
/// </summary>
public class CloudFileResult
{
    public Stream ResultStream { get; init; }
}
