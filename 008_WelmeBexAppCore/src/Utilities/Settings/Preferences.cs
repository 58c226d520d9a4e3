using System.Reflection;
using System.Text.Json;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Storage;
using WelmeBex.AppCore.Primitives;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The app's settings, kept in the platform's preferences store; each change is announced with a
/// <see cref="PreferenceChangedMessage" />.
/// </summary>
public partial class Preferences
{
    private readonly IPreferences store = Microsoft.Maui.Storage.Preferences.Default;

    public T Get<T>(string key, T defaultValue) => store.Get(key, defaultValue);

    public void Set<T>(string key, T value)
    {
        store.Set(key, value);

        WeakReferenceMessenger.Default.Send(new PreferenceChangedMessage(key));
    }

    /// <summary>
    /// The settings of this class and of <see cref="CommonPreferences" /> that the store holds, as JSON
    /// by key, each as the store keeps it (an enum as its number, a unit system or a list as its text).
    /// </summary>
    public string Export() => JsonSerializer.Serialize(Settings().Where(setting => store.ContainsKey(setting.Key))
        .ToDictionary(setting => setting.Key, setting => typeof(IPreferences).GetMethod(nameof(IPreferences.Get))!.MakeGenericMethod(setting.Type)
            .Invoke(store, [setting.Key, setting.Type.IsValueType ? Activator.CreateInstance(setting.Type) : null, null])));

    /// <summary>
    /// Sets each setting that an export holds, and puts back at its default each that it doesn't hold (one
    /// left at its default is not stored, so not exported), each change announced.
    /// </summary>
    public void Import(string json)
    {
        var values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(json)!;
        foreach (var (key, type) in Settings())
            if (values.ContainsKey(key))
                typeof(Preferences).GetMethod(nameof(Set))!.MakeGenericMethod(type).Invoke(this, [key, values[key].Deserialize(type)]);
            else if (store.ContainsKey(key))
            {
                store.Remove(key);
                WeakReferenceMessenger.Default.Send(new PreferenceChangedMessage(key));
            }
    }

    /// <summary>
    /// The key and stored type of each setting that the user sets, named by its property.
    /// </summary>
    private static IEnumerable<(string Key, Type Type)> Settings() => new[] { typeof(Preferences), typeof(CommonPreferences) }
        .SelectMany(type => type.GetProperties(BindingFlags.Public | BindingFlags.Instance)).Where(property => property.SetMethod?.IsPublic == true)
        .Select(property => (property.Name, property.PropertyType.IsEnum ? typeof(int) : property.PropertyType.IsPrimitive ? property.PropertyType : typeof(string)));

    /// <summary>
    /// Connect to the last adapter on its own when the app starts or comes back; off by default.
    /// </summary>
    public bool AutoConnect
    {
        get => Get(nameof(AutoConnect), false);
        set => Set(nameof(AutoConnect), value);
    }

    /// <summary>
    /// The version of the licence agreement the user accepted; 0 when none was.
    /// </summary>
    public int AppLicenseAgreementVersionSetting
    {
        get => Get(nameof(AppLicenseAgreementVersionSetting), 0);
        set => Set(nameof(AppLicenseAgreementVersionSetting), value);
    }

    /// <summary>
    /// How the app's pages are navigated; a navigation page over the launcher by default.
    /// </summary>
    public AppNavigationMode AppNavigationMode
    {
        get => (AppNavigationMode)Get(nameof(AppNavigationMode), (int)AppNavigationMode.NavigationPage);
        set => Set(nameof(AppNavigationMode), (int)value);
    }

    /// <summary>
    /// Delete a user-defined PID without asking first; off by default.
    /// </summary>
    public bool UserPidsSkipDeleteConfirmation
    {
        get => Get(nameof(UserPidsSkipDeleteConfirmation), false);
        set => Set(nameof(UserPidsSkipDeleteConfirmation), value);
    }

    /// <summary>
    /// Hide the warning above the user-defined PIDs; off by default.
    /// </summary>
    public bool HideUserPidsWarning
    {
        get => Get(nameof(HideUserPidsWarning), false);
        set => Set(nameof(HideUserPidsWarning), value);
    }

    /// <summary>
    /// Write the debug log; each change is announced with IsDebugLoggingEnabledChanged.
    /// </summary>
    public bool IsDebugLoggingEnabled
    {
        get => Get(nameof(IsDebugLoggingEnabled), false);
        set
        {
            Set(nameof(IsDebugLoggingEnabled), value);
            IsDebugLoggingEnabledChanged?.Invoke(this, new BoolChangedEventArgs(value));
        }
    }

    public event EventHandler<BoolChangedEventArgs>? IsDebugLoggingEnabledChanged;

    /// <summary>
    /// Announces the stored debug logging setting, so that logging left on starts with the app.
    /// </summary>
    public void Initialize()
    {
        if (IsDebugLoggingEnabled)
        {
            IsDebugLoggingEnabledChanged?.Invoke(this, new BoolChangedEventArgs(true));
        }
    }

    /// <summary>
    /// The stored launcher page order, as page ids; null when none is stored.
    /// </summary>
    public int[]? IntArrayValue
    {
        get
        {
            string value = Get(nameof(IntArrayValue), "");
            return value.Length == 0 ? null : value.Split(',').Select(int.Parse).ToArray();
        }
        set => Set(nameof(IntArrayValue), value == null ? "" : string.Join(",", value));
    }

    /// <summary>
    /// The diagnostic report counts calibration IDs and CVNs even when none are reported; unset
    /// (null) until chosen.
    /// </summary>
    public static bool? ShowUnreportedCalidsAndCvns
    {
        get => Microsoft.Maui.Storage.Preferences.Default.ContainsKey(nameof(ShowUnreportedCalidsAndCvns))
            ? Microsoft.Maui.Storage.Preferences.Default.Get(nameof(ShowUnreportedCalidsAndCvns), false) : null;
        set => Microsoft.Maui.Storage.Preferences.Default.Set(nameof(ShowUnreportedCalidsAndCvns), value ?? false);
    }
}
