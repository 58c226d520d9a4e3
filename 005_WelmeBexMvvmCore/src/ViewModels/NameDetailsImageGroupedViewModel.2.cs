/*
 * Binds the generic ItemsViewModel to NameDetailsImageGroup items, passing either no items or a
 * given sequence to the base.
 */
using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.Mvvm.Core.ViewModels
{
	public class NameDetailsImageGroupedViewModel
		: ItemsViewModel<NameDetailsImageGroup>, INameDetailsImageGroupedViewModel
	{
		public NameDetailsImageGroupedViewModel()
			: base() { }

		public NameDetailsImageGroupedViewModel(IEnumerable<NameDetailsImageGroup> items) : base(items) { }
	}
}
