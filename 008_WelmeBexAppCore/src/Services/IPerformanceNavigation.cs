using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.Utilities.Performance;

#nullable enable

namespace WelmeBex.AppCore.Services;

/// <summary>
/// IPerformanceNavigation
/// </summary>
public interface IPerformanceNavigation
{
    /// <summary>
    /// Opens the quarter mile details.
    /// </summary>
    /// <param name="results">The results.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenQuarterMileDetailsAsync(QuarterMileResults results);
}
