using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Settings.Appearance;

/// <summary>
/// The view model container for the launchers appearance
/// </summary>
public partial class NavigationAppearanceViewModel
{
    /// <summary>
    /// Items is taken from this manager's foreground items when the view model is built, and is not
    /// refreshed later except by SetToDefaultAsync.
    /// </summary>
    private readonly LauncherPageManager launcherPageManager;
    private readonly IErrorService errorService;

    private bool pageOrderChanged;

    /// <summary>
    /// Constructor that takes the launcher page manager
    /// </summary>
    public NavigationAppearanceViewModel(LauncherPageManager launcherPageManager, IErrorService errorService)
    {
        // get the launcher page manager
        this.launcherPageManager = launcherPageManager;
        // Error service.
        this.errorService = errorService;

        // get the items in order
        Items = new(launcherPageManager.ForegroundItems.Values.OrderBy(static x => x.Ordinal));

        // watch for changes
        Items.CollectionChanged += ItemsOnCollectionChanged;
    }

    /// <inheritdoc cref="NavigationAppearanceViewModel"/>
    public bool DisplayAsGrid => launcherPageManager.ShowAsGrid && launcherPageManager.LauncherMode == AppNavigationMode.NavigationPage;

    /// <inheritdoc cref="NavigationAppearanceViewModel"/>
    public ObservableRangeCollection<LauncherPageItem> Items { get; }

    /// <summary>
    /// Resets to Shell mode and saves before reloading, so the navigation rebuild reads the default
    /// state.
    /// </summary>
    [RelayCommand(FlowExceptionsToTaskScheduler = true, IncludeCancelCommand = false)]
    private async Task SetToDefaultAsync()
    {
        // this will set the state to what we need
        launcherPageManager.LauncherMode = AppNavigationMode.Shell;
        launcherPageManager.SaveState();

        // reload
        await launcherPageManager.PerformFirstLevelNavigationAsync();

        // get a new list of items as well as the grid mode
        Items.ReplaceRange(launcherPageManager.ForegroundItems.Values.OrderBy(static x => x.Ordinal));
    }

    /// <inheritdoc cref="NavigationAppearanceViewModel"/>
    public void ApplyChanges()
    {
        // we need to save state and perform first level navigation
        launcherPageManager.SaveState();

        // may or may not need this
        if (pageOrderChanged)
        {
            // this will apply the changes to the main screen
            Task.Run(async () => await launcherPageManager.PerformFirstLevelNavigationAsync());

            // reset it
            pageOrderChanged = false;
        }
    }

    /// <summary>
    /// Only Move actions count as a reorder. Adds, removes and resets leave the flag unchanged.
    /// </summary>
    private void ItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // flip a switch to save state on exit, if needed
        if (e.Action == NotifyCollectionChangedAction.Move)
        {
            pageOrderChanged = true;
        }
    }
}
