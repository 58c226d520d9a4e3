using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// ITroubleCodeNavigation
/// </summary>
public interface ITroubleCodeNavigation
{
    /// <summary>
    /// Opens the trouble code details.
    /// </summary>
    /// <param name="troubleCode">The trouble code.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenTroubleCodeDetailsAsync(TroubleCodeModel troubleCode);

    /// <summary>
    /// Opens the trouble codes viewer asynchronous.
    /// </summary>
    /// <param name="troubleCodeGroup">The trouble code group.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenTroubleCodesViewerAsync(TroubleCodeGroup troubleCodeGroup);
}
