using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.AppCore.CarScreen;
using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2.Parameters;

#nullable enable

namespace WelmeBex.AppCore.Services;

/// <summary>
/// ISettingsNavigation
/// </summary>
public interface ISettingsNavigation
{
    /// <summary>
    /// Opens the purchase extras page.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenPurchaseExtrasPageAsync();

    /// <summary>
    /// Opens the extras category page.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenExtrasCategoryPageAsync(InAppProductCategoryViewModel category, string? productIdentifier = null);

    /// <summary>
    /// Opens the extras product page.
    /// </summary>
    /// <param name="product"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenExtrasProductPageAsync(IInAppProductViewModel product);

    /// <summary>
    /// Opens the user pid editor.
    /// </summary>
    /// <param name="pid">The pid.</param>
    /// <param name="isNewPid">if set to <c>true</c> [is new pid].</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<AdvancedUserPID?> OpenUserPIDEditorAsync(AdvancedUserPID pid, bool isNewPid);

    /// <summary>
    /// Opens the car screen configuration page.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenCarScreenScreensConfigurationPageAsync();

    /// <summary>
    /// Opens the car screen configuration page.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenCarScreenConfigurationPageAsync(CarScreenLoggableItemConfiguration configuration);

    /// <summary>
    /// Opens the page that configures each alert.
    /// </summary>
    Task OpenAlertsConfigurationPageAsync();
}
