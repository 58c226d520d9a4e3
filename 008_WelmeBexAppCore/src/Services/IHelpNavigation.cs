using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// IHelpNavigation
/// </summary>
public interface IHelpNavigation
{
    /// <summary>
    /// Opens the help page.
    /// </summary>
    /// <param name="helpPagePath">The help page path.</param>
    /// <param name="displayModally">if set to <c>true</c> [display modally].</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenHelpPageAsync(string helpPagePath, bool displayModally);

    /// <summary>
    /// Opens the help category page.
    /// dynamically generated from the help TOC
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenHelpCategoryPageAsync();
}
