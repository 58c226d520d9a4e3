using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Storage;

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
}
