namespace WelmeBex.Mvvm.Core.ViewModels
{
	/// <summary>
	/// A view model that shows a list of items; setting the list notifies the bound view.
	/// </summary>
	public class ItemsViewModel<TItem> : ObservableViewModel
	{
		private List<TItem> items;

		public ItemsViewModel()
			: this(Enumerable.Empty<TItem>())
		{
		}

		public ItemsViewModel(IEnumerable<TItem> items)
			=> this.items = new List<TItem>(items);

		public List<TItem> Items
		{
			get => items;
			set => SetProperty(ref items, value);
		}

		/// <summary>
		/// Adds the items to those shown, as a new list so the bound view shows them.
		/// </summary>
		protected void SetItems(params TItem[] newItems)
			=> Items = [.. items, .. newItems];
	}
}
