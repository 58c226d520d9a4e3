/*
 * Observable collection whose bulk methods write to the inner list directly, skipping per-item
 * events, then raise one Count, one indexer and one Reset notification.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace WelmeBex.Mvvm.Core
{
	/// <summary>
	/// An observable collection that adds or replaces many items with one Reset notification.
	/// </summary>
	public class ObservableRangeCollection<T> : ObservableCollection<T>
	{
		public ObservableRangeCollection()
		{
		}

		public ObservableRangeCollection(IEnumerable<T> items)
			: base(items)
		{
		}

		public bool IsNotEmpty => Count > 0;

		public void AddRange(IEnumerable<T> items)
		{
			// Throws if a CollectionChanged handler calls this while several handlers are
			// subscribed.
			CheckReentrancy();
			foreach (T item in items)
				Items.Add(item);
			// Raised even when no item was added, so listeners refresh anyway.
			OnRangeChanged();
		}

		public void ReplaceRange(IEnumerable<T> items)
		{
			CheckReentrancy();
			Items.Clear();
			foreach (T item in items)
				Items.Add(item);
			OnRangeChanged();
		}

		private void OnRangeChanged()
		{
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
			// "Item[]" is the name bindings watch for indexer changes.
			OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}
	}
}
