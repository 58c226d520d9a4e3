using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// IViewNavigation
/// </summary>
public interface IViewNavigation
{
    /// <summary>
    /// Opens the HTML web view.
    /// </summary>
    /// <param name="html">The HTML.</param>
    /// <param name="displayOptions">The display options.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenHtmlWebViewAsync(string html, HtmlWebViewDisplayOptions displayOptions);

    /// <summary>
    /// Opens the HTML file web view.
    /// </summary>
    /// <param name="htmlFilePath">The HTML file path.</param>
    /// <param name="displayModally">if set to <c>true</c> [display modally].</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenHtmlFileWebViewAsync(string htmlFilePath, bool displayModally);

    /// <summary>
    /// Opens the name details collection view.
    /// </summary>
    /// <param name="title">The title.</param>
    /// <param name="rows">The rows.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenNameDetailsCollectionViewAsync(string? title, List<NameDetailsRow> rows);

    /// <summary>
    /// Opens the name details image grouped collection view.
    /// </summary>
    /// <param name="title">The title.</param>
    /// <param name="groupedRows">The grouped rows.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenNameDetailsImageGroupedCollectionViewAsync(string? title, List<NameDetailsImageGroup> groupedRows);

    /// <summary>
    /// Opens the terms of use.
    /// </summary>
    /// <param name="showAgreeButtons"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenTermsOfUseAsync(bool showAgreeButtons);

    /// <summary>
    /// Opens the setup assistant asynchronous.
    /// </summary>
    /// <param name="fullSetup">if set to <c>true</c> [full setup].</param>
    /// <returns>Returns true if the setup was done, false if it was skipped</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<bool> OpenSetupAssistantAsync(bool fullSetup);

    /// <summary>
    /// Opens the setup assistant contact support asynchronous.
    /// </summary>
    /// <param name="selectedCommunicationType">Type of the selected communication.</param>
    /// <param name="didConnectToAdapter">if set to <c>true</c> [did connect to adapter].</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenSetupAssistantContactSupportAsync(
        InterfaceCommunicationType selectedCommunicationType,
        bool didConnectToAdapter);
}
