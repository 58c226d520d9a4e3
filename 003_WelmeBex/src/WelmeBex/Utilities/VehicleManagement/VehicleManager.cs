using System.Diagnostics;

namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// The application's vehicle management.
/// </summary>
public partial class VehicleManager
{
    /// <summary>
    /// The content version of the downloaded manifest, once it has been read.
    /// </summary>
    public static string ManifestContentVersion { get; set; }

    /// <summary>
    /// The app's vehicle management: the one <see cref="VehicleManagementBase" /> the app registers.
    /// </summary>
    public static object Create(IServiceProvider services) =>
        services.GetService(typeof(VehicleManagementBase)) ?? throw new InvalidOperationException($"No {nameof(VehicleManagementBase)} is registered.");

    /// <summary>
    /// The trimmed text of the file, or null when it can't be read.
    /// </summary>
    public static string FileSystemRetriever(string filePath, bool doNotLog, string failureMessage)
    {
        try
        {
            return File.ReadAllText(filePath).Trim();
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            if (!doNotLog)
            {
                Debug.WriteLine($"{failureMessage}: {e.Message}");
            }
            return null;
        }
    }
}
