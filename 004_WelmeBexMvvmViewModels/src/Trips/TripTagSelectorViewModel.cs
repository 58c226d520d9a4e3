/*
 * Lets the user pick one trip tag and hands the choice back by raising CloseRequested, with
 * IsCanceled telling a confirm from a dismiss. Each tag from TripTag.GetList() is wrapped in a
 * TripTagOption. The view model subscribes to the static ItemSelected event, so selections
 * reported there pass through HandleItemSelected into SelectedItem. The starting selection is the
 * tag whose name matches the one passed in, or else the last tag. TearDown must follow use, since
 * the static subscription otherwise keeps this instance alive and receiving selections.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.TripManagement;

namespace WelmeBex.Mvvm.ViewModels.Trips;

/// <summary>
/// Pairs one TripTag, fixed at construction, with the selection state inherited from
/// SingleOptionItem.
/// </summary>
public class TripTagOption : Mvvm.Core.Primitives.SingleOptionItem
{
    #region Fields

    private readonly TripTag tag;

    #endregion Fields

    #region Constructors

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TripTagOption(TripTag tag)
    {
        this.tag = tag;
    }

    #endregion Constructors

    #region Properties

    public TripTag Tag
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => tag;
    }

    #endregion Properties
}

public partial class TripTagSelectorViewModel : ObservableViewModel, ICloseableAsync
{
    #region Fields

    private readonly IErrorService errorService;
    private readonly List<TripTagOption> tags;
    private bool isCanceled = false;
    /// <summary>
    /// Starts as the constructor's pick and afterwards is only replaced, through the SelectedItem
    /// setter, by a non-null option with a different tag.
    /// </summary>
    private TripTagOption selectedItem = default!;
    private AsyncEventHandler closeRequested = default!;

    #endregion Fields

    #region Constructors

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TripTagSelectorViewModel(IErrorService errorService, TripTag? selectedTag = null)
    {
        this.errorService = errorService;
        tags = ([.. TripTag.GetList().Select(x => new TripTagOption(x))]);
        // A static subscription roots this instance until TearDown removes it.
        TripTagOption.ItemSelected += HandleItemSelected;
        // Matches by Name. With no tag passed, selectedTag?.Name is null, so unless a tag has a
        // null name the last tag wins: for tags A, B, C with none passed, C starts selected. An
        // empty list leaves the field null, hence the check below.
        selectedItem = tags.FirstOrDefault(x => x.Tag.Name == selectedTag?.Name) ?? tags.LastOrDefault()!;
        if (selectedItem != null)
        {
            selectedItem.IsSelected = (true);
        }
    }

    #endregion Constructors

    #region Properties

    public List<TripTagOption> Tags
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => tags;
    }

    public bool IsCanceled {
        get => isCanceled;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set => isCanceled = value;
    }

    public bool IsItemSelected {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; 
    } = false;

    public TripTagOption SelectedItem {
        get => selectedItem;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            // Null is ignored, and so is an option whose tag equals the current one, so
            // reselecting the same tag changes nothing.
            if (value != null && !value.Tag.Equals(SelectedItem?.Tag))
            {
                selectedItem = value;
                value.IsSelected = (true);
            }
        }
    }

    public TripTag SelectedTag 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => SelectedItem?.Tag ?? TripTag.None;
    }

    #endregion Properties

    #region Methods

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HandleItemSelected(Mvvm.Core.Primitives.SingleOptionItem option)
    {
        // A null option keeps the current selection; any other option must be a TripTagOption,
        // because the cast is unchecked.
        SelectedItem = option == null ? SelectedItem : (TripTagOption)option;
    }

    /// <summary>
    /// Whether the app's flyout may open while the selector shows, set after the delay.
    /// </summary>
    public bool IsFlyoutEnabled { get; private set; } = true;

    /// <summary>
    /// Waits the given delay, then sets the flag; the property has no notifying setter, so the
    /// change is announced by hand for bindings.
    /// </summary>
    public async Task EnableFlyoutAfterDelay(bool enable, System.TimeSpan delay)
    {
        await Task.Delay(delay);
        IsFlyoutEnabled = enable;
        RaisePropertyChanged(nameof(IsFlyoutEnabled));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TearDown()
    {
        // Undoes the constructor's subscription; without it the static event keeps calling this
        // instance after the selector closes.
        TripTagOption.ItemSelected -= HandleItemSelected;
    }

    #endregion Methods

    #region Events

    public event AsyncEventHandler CloseRequested {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add
        {
            closeRequested = (AsyncEventHandler)System.Delegate.Combine(closeRequested, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove
        {
            closeRequested = (AsyncEventHandler)System.Delegate.Remove(closeRequested, value);
        }
    }
    #endregion Events

    /// <summary>
    /// Closing through the interface counts as a cancel, so listeners see IsCanceled true.
    /// </summary>
    public Task CloseAsync() => CancelAsync();

    #region Commands

    [RelayCommand]
    private async Task SelectAndCloseAsync(TripTagOption? item)
    {
        try
        {
            // An argument wins, then the current item. With both null, the exception is caught
            // below and the event is not raised. IsCanceled keeps its earlier value.
            SelectedItem = item ?? SelectedItem ?? throw new System.Exception("Error Selecting Tag");
            await closeRequested.InvokeAsync(this);
        }
        catch (System.Exception ex)
        {
            // ShowError's Task is discarded, so the command does not wait on the report.
            _ = errorService.ShowError(ex, $"{nameof(TripTagSelectorViewModel)}.{nameof(SelectAndCloseAsync)}.{nameof(RelayCommand)}.{nameof(SelectAndCloseCommand)}");
        }
    }

    [RelayCommand]
    private async Task OKAsync()
    {
        try
        {
            // Set before raising the event so handlers read the choice as confirmed.
            IsCanceled = (false);
            await closeRequested.InvokeAsync(this);
        }
        catch (System.Exception ex)
        {
            _ = errorService.ShowError(ex, $"{nameof(TripTagSelectorViewModel)}.{nameof(OKAsync)}.{nameof(RelayCommand)}.{nameof(OKCommand)}");
        }
    }

    [RelayCommand]
    private async Task CancelAsync()
    {
        try
        {
            // Set before raising so handlers treat the selection as dismissed.
            IsCanceled = (true);
            await closeRequested.InvokeAsync(this);
        }
        catch (System.Exception ex)
        {
            _ = errorService.ShowError(ex, $"{nameof(TripTagSelectorViewModel)}.{nameof(CancelAsync)}.{nameof(RelayCommand)}.{nameof(CancelCommand)}");
        }
    }

    #endregion Commands
}
