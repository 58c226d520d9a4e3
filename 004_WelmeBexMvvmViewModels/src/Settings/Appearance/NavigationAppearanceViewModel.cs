using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Settings.Appearance;

/// <summary>
/// The view model container for the launchers appearance
/// </summary>
public partial class NavigationAppearanceViewModel : ObservableViewModel
{
    /// <summary>
    /// Items is taken from this manager's launcher items when the view model is built, and is not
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
        Items = new(launcherPageManager.AllLauncherItems);

        // watch for changes
        Items.CollectionChanged += ItemsOnCollectionChanged;
    }

    /// <inheritdoc cref="NavigationAppearanceViewModel"/>
    public bool DisplayAsGrid => !launcherPageManager.ShouldUseFlyoutPage;

    /// <inheritdoc cref="NavigationAppearanceViewModel"/>
    public ObservableRangeCollection<LauncherPageItem> Items { get; }

    /// <summary>
    /// Resets the stored page order, so the launcher shows the default order.
    /// </summary>
    [RelayCommand(FlowExceptionsToTaskScheduler = true)]
    private async Task SetToDefaultAsync()
    {
        // this will set the state to what we need
        launcherPageManager.ResetPageOrder();

        // get a new list of items
        Items.ReplaceRange(launcherPageManager.AllLauncherItems);
        pageOrderChanged = false;
    }

    /// <summary>
    /// Leaving the page applies the order the items were put in.
    /// </summary>
    public void OnNavigatedFrom() => ApplyChanges();

    /// <inheritdoc cref="NavigationAppearanceViewModel"/>
    public void ApplyChanges()
    {
        // may or may not need this
        if (pageOrderChanged)
        {
            // this will apply the changes to the main screen
            launcherPageManager.SavePageOrder(Items);

            // reset it
            pageOrderChanged = false;
        }
    }

    /// <summary>
    /// A Move counts as a reorder, and so does the add of a drag in the list, which takes the item out
    /// and puts it in at its new place. Removes and resets leave the flag unchanged.
    /// </summary>
    private void ItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // flip a switch to save state on exit, if needed
        if (e.Action is NotifyCollectionChangedAction.Move or NotifyCollectionChangedAction.Add)
        {
            pageOrderChanged = true;
        }
    }
}
