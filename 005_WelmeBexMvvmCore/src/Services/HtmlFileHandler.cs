namespace WelmeBex.Mvvm.Core.Services;

/// <summary>
/// Writes an HTML page to its file.
/// </summary>
public class HtmlFileHandler(string fileName)
{
    public string FileName { get; } = fileName;

    public Task WriteFileAsync(string content)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FileName)!);
        return File.WriteAllTextAsync(FileName, content);
    }
}
