/*
 * Backs a dialog in which the user picks one option from a list, optionally with a 'none' entry,
 * and may delete options. SingleOptionSelectorDialogOptions supply the texts, the initial
 * selection, whether 'none' and a cancel button appear, and the delete delegate. Each command sets
 * SelectedItem and IsCanceled and then raises CloseRequested, so the caller reads both after the
 * dialog closes. Deleting first calls the supplied delegate and removes the item from Items only
 * when the delegate reports success.
 */
namespace WelmeBex.Mvvm.ViewModels.Selection;

using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Resources;
using WelmeBex.Resources.General;



public partial class SingleOptionSelectorViewModel
	: ObservableViewModel, WelmeBex.AppCore.Interfaces.ICloseableAsync
{
	private readonly IErrorService errorService;
	/// <summary>
	/// Defaults to DeleteOptionsNotSupportedAsync, which always reports false, so nothing is
	/// removed unless the caller supplies a delegate.
	/// </summary>
	private readonly Func< SingleOptionItem, Task< bool > > deleteOptionDelegateAsync;
	private readonly string title;
	private readonly string titleDetails;
	private readonly string footerDetails;
	private readonly bool allowSelectionNone;
	private readonly string selectionNoneText;
	private readonly ObservableRangeCollection< SingleOptionItem > items;
	private bool isCanceled;
	private readonly bool showCancelButton;
	private readonly string? cancelButtonText;
	private SingleOptionItem? selectedItem;

	public event AsyncEventHandler? CloseRequested;



	public SingleOptionSelectorViewModel(
			string title,
			IEnumerable< SingleOptionItem > items,
			IErrorService errorService,
			SingleOptionSelectorDialogOptions? dialogOptions = null )
	{
		this.deleteOptionDelegateAsync = dialogOptions?.DeleteOptionAsync ?? DeleteOptionsNotSupportedAsync;
		this.errorService = errorService;
		this.title = title;
		this.titleDetails = dialogOptions?.TitleDetails ?? string.Empty;
		this.footerDetails = dialogOptions?.FooterDetails ?? string.Empty;
		this.allowSelectionNone = dialogOptions?.AllowSelectionNone ?? false;
		this.selectionNoneText = dialogOptions?.SelectNoneText ?? Strings.NoneText;
		// The cancel button is shown unless the options turn it off.
		this.showCancelButton = dialogOptions?.DisplayCancelButton ?? true;
		this.cancelButtonText = dialogOptions?.CancelButtonText;

		// The items are copied into a new observable collection; deletions change only this
		// collection.
		this.items = new ObservableRangeCollection< SingleOptionItem >( items );
		initializeDefaultSelection( dialogOptions ); // Set initial selection
	}



	public string Title => this.title;

	public string TitleDetails => this.titleDetails;

	public bool HasTitleDetails => !string.IsNullOrWhiteSpace( this.TitleDetails );

	public string FooterDetails => this.footerDetails;

	public bool HasFooterDetails => !string.IsNullOrWhiteSpace( this.FooterDetails );

	public bool DisplayCancelButton => this.showCancelButton;

	public string CancelButtonText => GetCancelButtonText();

	public ObservableRangeCollection< SingleOptionItem > Items
		=> this.items;

	/// <summary>
	/// A null or empty custom text falls back to the shared cancel text.
	/// </summary>
	private string GetCancelButtonText() => string.IsNullOrEmpty( this.cancelButtonText ) ? Strings.CancelText : this.cancelButtonText;

	public bool IsItemSelected
		=> this.selectedItem != null;

	public bool IsCanceled
	{
		get => this.isCanceled;
		private set => TrySetProperty( storage: ref this.isCanceled, value );
	}

	/// <summary>
	/// The default delegate is bound to this instance, so its Target matches and delete support
	/// reads as off; a caller's delegate counts only while at least one item remains.
	/// </summary>
	public bool CanDeleteOptions
		=> (this.deleteOptionDelegateAsync is not null)
		&& (this.deleteOptionDelegateAsync.Target != this) // NOT own/default code
		&& (this.items?.Count > 0);

	public bool DoesAnyItemHaveDetails
		=> (this.items?.Count > 0)
		&& this.items.Any( item => item.HasDetails() );

	public SingleOptionItem? SelectedItem
	{
		get => this.selectedItem;
		set => this.TrySetProperty( storage: ref this.selectedItem, value ); 
	}



	/// <summary>
	/// Each call builds a new item from the 'none' text.
	/// </summary>
	private SingleOptionItem getSelectNoneItem()
		=> new ( this.selectionNoneText );

	/// <summary>
	/// The 'none' entry wins whenever no initial item is given and 'none' is allowed.
	/// </summary>
	private void initializeDefaultSelection( SingleOptionSelectorDialogOptions? dialogOptions )
	{
		// If no custom initial selection provided, select none item explicitly if allowed
		if( (!(dialogOptions?.InitialSelection is not null))
				&& (this.allowSelectionNone) )
		{
			this.SelectedItem = this.getSelectNoneItem();
			return;
		}

		// With no initial selection and 'none' not allowed, SelectedItem stays null.
		if( dialogOptions?.InitialSelection is not null )
		{
			this.SelectedItem = dialogOptions.InitialSelection; // Select any item, as specified in initial view options
			return;
		}
	}



	private void HandleItemSelected( SingleOptionItem? option )
	{
		// A null option shows an error and leaves SelectedItem and IsCanceled unchanged.
		if( option == null ) // Is null
		{
			this.errorService.ShowError( new ArgumentNullException( paramName: nameof( option ) ), AppResources.OptionNullOrEmptyForSelector );

			return;
		}

		this.SelectedItem = (allowSelectionNone && (option == this.getSelectNoneItem()))
				? null  // User selected 'none' choice
				: option; // User selected this object

		// An accepted selection clears any earlier cancel.
		this.IsCanceled = false;
	}



	[RelayCommand]
	private async Task SelectAndCloseAsync( SingleOptionItem? item )
	{
		// The dialog closes even when item is null and nothing was selected.
		this.HandleItemSelected( item );

		await (this.CloseRequested?.InvokeAsync( this, args: EventArgs.Empty ) ?? Task.CompletedTask);
	}

	[RelayCommand]
	private async Task OKAsync()
	{
		this.IsCanceled = false;

		await (this.CloseRequested?.InvokeAsync( this, args: EventArgs.Empty ) ?? Task.CompletedTask);
	}

	[RelayCommand]
	private async Task CancelAsync()
	{
		// Only this command sets IsCanceled to true; SelectedItem keeps whatever was chosen
		// before.
		this.IsCanceled = true;

		await (this.CloseRequested?.InvokeAsync( this, args: EventArgs.Empty ) ?? Task.CompletedTask);
	}

	[RelayCommand]
	private async Task DeleteOptionAsync( SingleOptionItem? option )
	{
		if( option == null )
		{
			this.errorService.ShowError( new ArgumentNullException( paramName: nameof( option ) ), AppResources.OptionNullOrEmptyForDelete );

			return;
		}
		// Without delete support the command returns silently and the delegate is not called.
		if( !this.CanDeleteOptions )
			return;

		// The delegate decides, and false leaves both the selection and the list untouched.
		var optionWasDeleted = await this.deleteOptionDelegateAsync( option );
		if( !optionWasDeleted )
			return; // Abort deleting option from view-model

		// When an option is deleted, check selection state
		if( this.IsItemSelected // Current selection suddenly became invalid
				&& ((option == null)
						|| (option.Equals( this.selectedItem ))) ) // This implies that `option` is also NOT null
		{
			this.SelectedItem = null; // Reset current invalid selection
		}

		// The selection is cleared before the option leaves the list, so a deleted option does not
		// stay selected.
		this.items.Remove( option );
	}



	private Task< bool > DeleteOptionsNotSupportedAsync( SingleOptionItem option )
	{
		// Intentionally no-op; as default behavior for not deleting options in-dialog
		return Task.FromResult( false );
	}



	public Task CloseAsync() => this.CloseRequested?.Invoke( this, EventArgs.Empty ) ?? Task.CompletedTask;

	public void TearDown()
	{
	}
}
