/*
 * Sits at the top of the selector-category-option hierarchy and combines the selections of every
 * category. It subscribes to each category's SelectedOption changes. In single selection it clears
 * every option in all categories, re-selects the chosen one and remembers its item. SelectedItems
 * yields that one item in single selection, or every selected option across all categories
 * otherwise. SelectAll and DeselectAll pass the call on to each category.
 */
using System.Runtime.CompilerServices;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.PIDs
{
    public class LoggableItemSelector : LoggableItemCategoryContainer, ILoggableItemSelectionResult
    {
        private bool hasPidDetails;
        private bool isHandlingCategoryPropertyChanged;

        private LoggableItem? selectedItem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoggableItemSelector(bool isSingleSelection, IEnumerable<LoggableItemCategory> categories)
        {
            this.IsSingleSelection = isSingleSelection;
            this.Categories = categories;
            foreach (var category in categories)
            {
                // Only SelectedOption changes are observed; selection changes made through
                // individual option flags reach the categories' own callbacks instead.
                category.PropertyChanged += this.Category_PropertyChanged;
            }

            this.hasPidDetails = false;

            this.selectedItem = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Category_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName is nameof(LoggableItemCategory.SelectedOption))
            {
                if (sender is LoggableItemCategory category)
                {
                    // Setting SelectedOption to null leaves the other categories untouched.
                    if (this.IsSingleSelection && category.SelectedOption is not null)
                    {
                        this.HandleSingleSelectionItemSelected(category.SelectedOption);
                    }
                }
            }
        }

        public bool ShouldApplyChanges
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public IEnumerable<WelmeBex.Utilities.LoggableItem> SelectedItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.IsSingleSelection)
                {
                    // Single selection reports only SelectedItem, the option chosen last.
                    if (this.SelectedItem is not null)
                    {
                        yield return this.SelectedItem;
                    }
                }
                else
                {
                    // Walks AllItems, so options hidden by a category's search filter are still
                    // reported.
                    foreach (var category in this.Categories)
                    {
                        foreach (var item in category.AllItems)
                        {
                            if (item.IsSelected)
                            {
                                yield return item.Item;
                            }
                        }
                    }
                }
            }
        }

        public LoggableItem? SelectedItem
        {
            get => this.selectedItem;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => this.selectedItem = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void HandleSingleSelectionItemSelected(LoggableItemOption selectedItem)
        {
            // de-select all items in all categories
            foreach (var category in this.Categories)
            {
                // The callback is detached while the category is cleared, so DeselectAll's closing
                // callback does not fire, and it is then restored.
                var onSelectedAction = category.OnSelectedAction;

                category.SetOnSelected(null);

                category.DeselectAll();

                category.SetOnSelected(onSelectedAction);
            }

            this.isHandlingCategoryPropertyChanged = true;
            // DeselectAll also cleared the chosen option, so it is selected again here. Since the
            // owning category is not bulk selecting at this point, its callback fires exactly
            // once. For example, if option x in category B is chosen, every option in A and B is
            // cleared silently, then x becomes selected and only B's callback runs.
            selectedItem.IsSelected = true;
            this.SelectedItem = selectedItem.Item;
            this.isHandlingCategoryPropertyChanged = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SelectAll()
        {
            foreach (var category in this.Categories)
            {
                // Each category ignores this call when in single selection.
                category.SelectAll();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeselectAll()
        {
            foreach (var category in this.Categories)
            {
                // Each category invokes its own callback once, so a selector with three categories
                // triggers three callbacks.
                category.DeselectAll();
            }
        }
    }
}
