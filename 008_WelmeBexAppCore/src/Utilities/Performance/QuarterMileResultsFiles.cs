using System.Text.Json;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Utilities.Performance;

/// <summary>
/// A run written to a file of the temporary directory, to be shared.
/// </summary>
public static class QuarterMileResultsFiles
{
    public static async Task<string> SaveQuarterMileRunAsync(this IDirectoryService directoryService, QuarterMileResults results)
    {
        var fileName = Path.Combine(Path.GetTempPath(), $"QuarterMile_{results.Created:yyyy-MM-dd_HH-mm-ss}.json");
        await File.WriteAllTextAsync(fileName, JsonSerializer.Serialize(results));
        return fileName;
    }

    public static void DeleteFileFromTemporaryDirectory(this IDirectoryService directoryService, string fileName) => File.Delete(fileName);
}
