// Stands in for what a MAUI platform gives its Essentials APIs (preferences, file system, app and
// device information, the main thread, the file picker, the browser, the display, the screen reader, the share sheet, the location, the text-to-speech, the vibration), which throw on plain net10.0. MAUI's own setters for them
// are internal, so they are called by reflection.
using System.Reflection;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;

namespace WelmeBex.Host;

public static class PlatformServices
{
    public static void Install(HostDispatcher dispatcher, string dataDirectory)
    {
        Directory.CreateDirectory(dataDirectory);
        Set(typeof(FileSystem), "SetCurrent", new HostFileSystem(dataDirectory));
        Set(typeof(Preferences), "SetDefault", new HostPreferences(Path.Combine(dataDirectory, "preferences.json")));
        Set(typeof(AppInfo), "SetCurrent", new HostAppInfo());
        Set(typeof(DeviceInfo), "SetCurrent", new HostDeviceInfo());
        Set(typeof(WebAuthenticator), "SetDefault", new HostWebAuthenticator());
        Set(typeof(Email), "SetDefault", new HostEmail());
        Set(typeof(FilePicker), "SetDefault", new HostFilePicker());
        Set(typeof(Browser), "SetDefault", new HostBrowser());
        Set(typeof(DeviceDisplay), "SetCurrent", new HostDeviceDisplay());
        Set(typeof(Microsoft.Maui.Accessibility.SemanticScreenReader), "SetDefault", new HostScreenReader());
        Set(typeof(Share), "SetDefault", new HostShare());
        Set(typeof(Microsoft.Maui.Devices.Sensors.Geolocation), "SetDefault", new HostGeolocation());
        Set(typeof(Microsoft.Maui.Media.TextToSpeech), "SetDefault", new HostTextToSpeech());
        Set(typeof(Vibration), "SetDefault", new HostVibration());
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, [(Func<bool>)(() => !dispatcher.IsDispatchRequired), (Action<Action>)(action => dispatcher.Dispatch(action))]);
    }

    private static void Set(Type type, string setter, object implementation) =>
        type.GetMethod(setter, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [implementation]);

    /// <summary>
    /// The browser's part of a sign-in: the sign-in is taken as agreed, and the app's callback gets
    /// a new code and the request's state.
    /// </summary>
    private sealed class HostWebAuthenticator : IWebAuthenticator
    {
        public Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions webAuthenticatorOptions) => AuthenticateAsync(webAuthenticatorOptions, default);

        /// <summary>
        /// The callback address and the token are not used and no browser opens, whereas MAUI's
        /// authenticator waits for the browser to come back to the callback address.
        /// </summary>
        public Task<WebAuthenticatorResult> AuthenticateAsync(WebAuthenticatorOptions webAuthenticatorOptions, CancellationToken cancellationToken)
        {
            string state = webAuthenticatorOptions.Url!.Query.TrimStart('?').Split('&').Where(p => p.StartsWith("state=")).Select(p => Uri.UnescapeDataString(p[6..])).FirstOrDefault() ?? "";
            return Task.FromResult(new WebAuthenticatorResult(new Dictionary<string, string> { ["code"] = Guid.NewGuid().ToString("N"), ["state"] = state }));
        }
    }

    /// <summary>
    /// The e-mail composer: the message is printed.
    /// </summary>
    private sealed class HostEmail : IEmail
    {
        public bool IsComposeSupported => true;

        public Task ComposeAsync(EmailMessage? message)
        {
            Console.WriteLine($"== Email to {string.Join(", ", message!.To ?? [])}: {message.Subject} ({message.Attachments?.Count ?? 0} attachments)");
            Console.WriteLine(message.Body);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The file picker: the file's path is typed at a prompt; a path of no file picks none, as a cancelled picker.
    /// </summary>
    private sealed class HostFilePicker : IFilePicker
    {
        /// <summary>
        /// The options' file types are not checked, so any existing file is picked, whereas MAUI's
        /// picker offers only files of those types.
        /// </summary>
        public async Task<FileResult?> PickAsync(PickOptions? options = null) =>
            await Dialogs.Instance.Prompt(options?.PickerTitle ?? "Pick a file", "Path", "OK", "Cancel", null) is { } path && File.Exists(path) ? new FileResult(path) : null;

        /// <summary>
        /// Only one file can be chosen here, whereas MAUI's picker lets several be picked.
        /// </summary>
        public async Task<IEnumerable<FileResult?>> PickMultipleAsync(PickOptions? options = null) => [await PickAsync(options)];
    }

    /// <summary>
    /// The browser: the address it opens is printed.
    /// </summary>
    private sealed class HostBrowser : IBrowser
    {
        public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
        {
            Console.WriteLine($"== Browser: {uri}");
            // Always true, and the launch options are ignored, whereas MAUI's result tells whether
            // the browser opened.
            return Task.FromResult(true);
        }
    }

    /// <summary>
    /// The display: a landscape screen that prints whether it is kept on as that changes.
    /// </summary>
    private sealed class HostDeviceDisplay : IDeviceDisplay
    {
        private bool keepScreenOn;

        public bool KeepScreenOn
        {
            get => keepScreenOn;
            set
            {
                if (keepScreenOn != value)
                    Console.WriteLine(value ? "== Screen kept on" : "== Screen may sleep");
                keepScreenOn = value;
            }
        }

        public DisplayInfo MainDisplayInfo { get; } = new(1920, 1080, 1, DisplayOrientation.Landscape, DisplayRotation.Rotation0);

        /// <summary>
        /// Handlers are discarded, so the event never fires, whereas MAUI raises it when the
        /// display's size or orientation changes.
        /// </summary>
        public event EventHandler<DisplayInfoChangedEventArgs>? MainDisplayInfoChanged { add { } remove { } }
    }

    /// <summary>
    /// The screen reader: what it announces is printed.
    /// </summary>
    private sealed class HostScreenReader : Microsoft.Maui.Accessibility.ISemanticScreenReader
    {
        public void Announce(string text) => Console.WriteLine($"== Screen reader: {text}");
    }

    /// <summary>
    /// The share sheet: what is shared is printed, its title and the text or the files' paths.
    /// </summary>
    private sealed class HostShare : IShare
    {
        public Task RequestAsync(ShareTextRequest request) => Print(request.Title, request.Text ?? request.Uri);

        public Task RequestAsync(ShareFileRequest request) => Print(request.Title, request.File!.FullPath);

        public Task RequestAsync(ShareMultipleFilesRequest request) => Print(request.Title, string.Join(", ", request.Files!.Select(file => file.FullPath)));

        private static Task Print(string? title, string? shared)
        {
            Console.WriteLine($"== Share: {title}: {shared}");
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The location: this desktop has no GPS device, so every fix is the position that
    /// WELMEBEX_HOST_LOCATION gives ("latitude,longitude"), by default 48.8584,2.2945.
    /// </summary>
    private sealed class HostGeolocation : Microsoft.Maui.Devices.Sensors.IGeolocation
    {
        private static Microsoft.Maui.Devices.Sensors.Location Fix()
        {
            double[] position = (Environment.GetEnvironmentVariable("WELMEBEX_HOST_LOCATION") ?? "48.8584,2.2945").Split(',')
                .Select(part => double.Parse(part, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new(position[0], position[1], DateTimeOffset.Now);
        }

        public Task<Microsoft.Maui.Devices.Sensors.Location?> GetLastKnownLocationAsync() => Task.FromResult<Microsoft.Maui.Devices.Sensors.Location?>(Fix());

        /// <summary>
        /// The request's accuracy and timeout are ignored.
        /// </summary>
        public Task<Microsoft.Maui.Devices.Sensors.Location?> GetLocationAsync(Microsoft.Maui.Devices.Sensors.GeolocationRequest request, CancellationToken cancelToken) =>
            Task.FromResult<Microsoft.Maui.Devices.Sensors.Location?>(Fix());

        public bool IsListeningForeground => false;

        public bool IsEnabled => true;

        public event EventHandler<Microsoft.Maui.Devices.Sensors.GeolocationLocationChangedEventArgs>? LocationChanged { add { } remove { } }

        public event EventHandler<Microsoft.Maui.Devices.Sensors.GeolocationListeningFailedEventArgs>? ListeningFailed { add { } remove { } }

        /// <summary>
        /// Nothing starts and false is returned, whereas MAUI starts updates that raise
        /// LocationChanged.
        /// </summary>
        public Task<bool> StartListeningForegroundAsync(Microsoft.Maui.Devices.Sensors.GeolocationListeningRequest request) => Task.FromResult(false);

        public void StopListeningForeground() { }
    }

    /// <summary>
    /// The text-to-speech: what is spoken is printed.
    /// </summary>
    private sealed class HostTextToSpeech : Microsoft.Maui.Media.ITextToSpeech
    {
        /// <summary>
        /// No voices are listed, whereas MAUI returns the platform's locales.
        /// </summary>
        public Task<IEnumerable<Microsoft.Maui.Media.Locale>> GetLocalesAsync() => Task.FromResult(Enumerable.Empty<Microsoft.Maui.Media.Locale>());

        /// <summary>
        /// The task ends at once and the options are ignored, whereas MAUI's task completes when
        /// speaking has finished.
        /// </summary>
        public Task SpeakAsync(string text, Microsoft.Maui.Media.SpeechOptions? options = null, CancellationToken cancelToken = default)
        {
            Console.WriteLine($"== Speak: {text}");
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The vibration: that the device vibrates is printed.
    /// </summary>
    private sealed class HostVibration : IVibration
    {
        public bool IsSupported => true;

        public void Vibrate() => Vibrate(TimeSpan.FromMilliseconds(500));

        public void Vibrate(TimeSpan duration) => Console.WriteLine($"== Vibrate: {duration.TotalMilliseconds} ms");

        public void Cancel() { }
    }

    private sealed class HostFileSystem(string dataDirectory) : IFileSystem
    {
        public string CacheDirectory { get; } = Directory.CreateDirectory(Path.Combine(dataDirectory, "cache")).FullName;
        public string AppDataDirectory => dataDirectory;

        /// <summary>
        /// Package files are read from the program's folder, whereas MAUI reads the app package's
        /// bundled raw assets.
        /// </summary>
        public Task<Stream> OpenAppPackageFileAsync(string filename) =>
            Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));

        public Task<bool> AppPackageFileExistsAsync(string filename) =>
            Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
    }

    /// <summary>Preferences kept as invariant strings in one JSON file, per shared name.</summary>
    private sealed class HostPreferences(string path) : IPreferences
    {
        private readonly Dictionary<string, Dictionary<string, string>> values =
            File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(path))! : [];

        private Dictionary<string, string> Shared(string? sharedName) =>
            values.TryGetValue(sharedName ?? "", out var shared) ? shared : values[sharedName ?? ""] = [];

        public bool ContainsKey(string key, string? sharedName = null) => Shared(sharedName).ContainsKey(key);

        public void Remove(string key, string? sharedName = null)
        {
            lock (values) { Shared(sharedName).Remove(key); Save(); }
        }

        public void Clear(string? sharedName = null)
        {
            lock (values) { Shared(sharedName).Clear(); Save(); }
        }

        /// <summary>
        /// Any type is stored as its text here, whereas MAUI's preferences throw
        /// NotSupportedException for types they do not support.
        /// </summary>
        public void Set<T>(string key, T value, string? sharedName = null)
        {
            lock (values)
            {
                if (value is null)
                    Shared(sharedName).Remove(key);
                else
                    Shared(sharedName)[key] = value switch
                    {
                        DateTime dateTime => dateTime.ToBinary().ToString(),
                        DateTimeOffset offset => offset.ToString("O"),
                        IFormattable formattable => formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
                        _ => value.ToString()!
                    };
                Save();
            }
        }

        public T Get<T>(string key, T defaultValue, string? sharedName = null)
        {
            lock (values)
            {
                if (!Shared(sharedName).TryGetValue(key, out var text))
                    return defaultValue;
                object value = typeof(T) == typeof(DateTime) ? DateTime.FromBinary(long.Parse(text))
                    : typeof(T) == typeof(DateTimeOffset) ? DateTimeOffset.Parse(text)
                    : Convert.ChangeType(text, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), System.Globalization.CultureInfo.InvariantCulture);
                return (T)value;
            }
        }

        private void Save() => File.WriteAllText(path, JsonSerializer.Serialize(values));
    }

    private sealed class HostAppInfo : IAppInfo
    {
        private static readonly AssemblyName App = typeof(OBDFusion.MauiProgram).Assembly.GetName();

        public string PackageName => App.Name!;
        public string Name => App.Name!;
        public string VersionString => App.Version!.ToString(3);
        public Version Version => App.Version!;
        public string BuildString => App.Version!.Revision.ToString();
        public AppTheme RequestedTheme => AppTheme.Light;
        public AppPackagingModel PackagingModel => AppPackagingModel.Unpackaged;
        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
        /// <summary>
        /// No settings page opens, whereas MAUI opens the app's settings.
        /// </summary>
        public void ShowSettingsUI() { }
    }

    private sealed class HostDeviceInfo : IDeviceInfo
    {
        public string Model => Environment.MachineName;
        public string Manufacturer => "";
        public string Name => Environment.MachineName;
        public string VersionString => Environment.OSVersion.VersionString;
        public Version Version => Environment.OSVersion.Version;
        public DevicePlatform Platform { get; } = DevicePlatform.Create("Linux");
        public DeviceIdiom Idiom => DeviceIdiom.Desktop;
        public DeviceType DeviceType => DeviceType.Physical;
    }
}
