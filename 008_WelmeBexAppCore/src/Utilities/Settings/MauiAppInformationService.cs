/*
 * Reports the app's name, version, package and build from MAUI's AppInfo, and leaves the platform
 * name, busy state, dialogs and HTML sharing to each derived platform service.
 */
using System.Reflection;
using Microsoft.Maui.ApplicationModel;
using WelmeBex.Mvvm.Dialogs;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// What the app tells about itself, from the platform's app information.
/// </summary>
public abstract class MauiAppInformationService : IAppInformationService
{
    public string AppName => AppInfo.Current.Name;

    /// <summary>
    /// The version as text; AppVersion gives the same version parsed as a Version.
    /// </summary>
    public string Version => AppInfo.Current.VersionString;

    public string PackageName => AppInfo.Current.PackageName;

    public abstract string PlatformName { get; }

    /// <summary>
    /// The company and copyright are the app assembly's (that of the platform's service).
    /// </summary>
    public string Company => GetType().Assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;

    /// <summary>
    /// The platform's build string, which is separate from the version string.
    /// </summary>
    public string MAUIBuild => AppInfo.Current.BuildString;

    public string Copyright => GetType().Assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;

    public Version AppVersion => AppInfo.Current.Version;

    public abstract bool IsUserInterfaceBusy { get; }

    public abstract Task DisplayErrorAsync(string message, string? reason);

    public abstract Task<bool> PromptYesNoAsync(string caption, string? prompt = null);

    public abstract Task DisplayInformationAsync(string message);

    public abstract Task<DialogResult?> DisplayDiagnosticReportAsync(IDiagnosticReportView view);

    public abstract Task<T?> PromptEnumerableValuePickerAsync<T>(string prompt, IEnumerable<T> options) where T : class;

    public abstract Task ShareAsHtmlAsync(string subject, string title, string image, byte[] content, object? criteria, bool waitCursor);
}
