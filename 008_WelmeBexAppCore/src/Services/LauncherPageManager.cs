using WelmeBex.AppCore.Primitives;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// An abstract type to manage the view pages that are contained in a flyout page.
/// </summary>
public abstract class LauncherPageManager
{
    /// <summary>
    /// Constructor for the <see cref="LauncherPageManager" /> class.
    /// </summary>
    /// <param name="preferences">The preferences data.</param>
    /// <param name="deviceInformationService">The device information service.</param>
    /// <param name="errorService">The error service.</param>
    protected LauncherPageManager(Preferences preferences, IDeviceInformationService deviceInformationService, IErrorService errorService)
    {
        this.preferences = preferences;
        this.deviceInformationService = deviceInformationService;
        this.errorService = errorService;
    }

    /// <summary>
    /// A value indicating whether or not the primary view is a flyout page.
    /// </summary>
    public bool ShouldUseFlyoutPage => DeviceHelpers.IsDesktopPlatform(deviceInformationService!.Platform) || DeviceHelpers.IsTablet(deviceInformationService!.Platform, deviceInformationService!.DeviceType);

    /// <summary>
    /// The set of default pages to display.
    /// </summary>
    public abstract LauncherPageItem[] DefaultOrderedLauncherItems { get; }

    /// <summary>
    /// The Dashboards page.
    /// </summary>
    public abstract LauncherPageItem DashboardsPage { get; }

    /// <summary>
    /// Shows the page the app starts on, once the splash is done.
    /// </summary>
    public abstract Task PerformStartupNavigationAsync();

    /// <summary>
    /// Resets the page order to the default order.
    /// </summary>
    public void ResetPageOrder()
    {
        // Clearing the stored order makes AllLauncherItems fall back to the default order.
        preferences.IntArrayValue = null;

        pageOrderChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Stores the page order of the given pages.
    /// </summary>
    public void SavePageOrder(IEnumerable<LauncherPageItem> items)
    {
        preferences.IntArrayValue = items.Select(p => p.Id).ToArray();

        pageOrderChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// All the launcher pages.
    /// </summary>
    public IEnumerable<LauncherPageItem> AllLauncherItems
    {
        get
        {
            int[]? pageOrderIds = preferences.IntArrayValue;

            // A stored order is used only when it has exactly as many ids as the defaults;
            // otherwise the defaults are returned.
            if ((pageOrderIds != null) && (pageOrderIds.Length == DefaultOrderedLauncherItems.Length))
            {
                foreach (int id in pageOrderIds)
                {
                    // SingleOrDefault throws if two default items share an id.
                    LauncherPageItem? item = DefaultOrderedLauncherItems.Where(p => p.Id == id).SingleOrDefault();

                    if (item != null)
                    {
                        yield return item;
                    }
                    else
                    {
                        // An unknown id ends the sequence early, so callers may receive fewer
                        // pages than the defaults.
                        yield break;
                    }
                }
            }
            else
            {
                foreach (LauncherPageItem item in DefaultOrderedLauncherItems)
                {
                    yield return item;
                }
            }
        }
    }

    /// <summary>
    /// The action a launcher page item runs when it is invoked.
    /// </summary>
    public Func<LauncherPageItem, Task>? InvokedAction { get; set; }

    /// <summary>
    /// Whether the launcher's views are shown as pages or as flyout items.
    /// </summary>
    public LauncherNavigationType NavigationType { get; set; }

    /// <summary>
    /// The first page to display.
    /// </summary>
    public LauncherPageItem FirstPage => AllLauncherItems.First(p => p.Availability == PageAvailability.Launcher);

    /// <summary>
    /// The event that is fired by the <see cref="Services.LauncherPageManager" />  instance if the page order changes.
    /// </summary>
    public event EventHandler PageOrderChanged
    {
        add => pageOrderChanged += value;
        remove => pageOrderChanged -= value;
    }

    private readonly Preferences preferences;
    private readonly IDeviceInformationService deviceInformationService;
    private readonly IErrorService errorService;

    private EventHandler? pageOrderChanged;
}
