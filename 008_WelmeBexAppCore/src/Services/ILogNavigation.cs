using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.Graphing;
using WelmeBex.Utilities.Logging.Csv;

#nullable enable

namespace WelmeBex.AppCore.Services;

/// <summary>
/// ILogNavigation
/// </summary>
public interface ILogNavigation
{
    /// <summary>
    /// Opens the log file details.
    /// </summary>
    /// <param name="csvLogDisplayItem"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<bool> OpenLogFileDetailsAsync(CSVLogDisplayItem csvLogDisplayItem);

    /// <summary>
    /// Opens the details of the data log at the path.
    /// </summary>
    Task<bool> OpenDataLogFileDetailsAsync(string dataLogFilePath);

    /// <summary>
    /// Opens the edit graph.
    /// </summary>
    /// <param name="graphConfiguration">The graph configuration.</param>
    /// <param name="graphNumber"> </param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<bool> OpenEditGraphAsync(GraphConfiguration graphConfiguration, int graphNumber);
}
