/*
 * Holds one category's options and reports their selection changes to the container's
 * OnSelectedAction callback. Setting Items subscribes to each option's PropertyChanged, so each
 * individual IsSelected change triggers one callback. SelectAll and DeselectAll raise the
 * isBulkSelecting flag so that they trigger a single callback after the loop instead. A search
 * text set by PerformSearch filters DisplayItems by option name, and derived classes can extend
 * that filter through FilteredItems. In single selection the chosen option is held in
 * SelectedOption, which LoggableItemSelector watches.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.Primitives;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace WelmeBex.AppCore.PIDs
{
    /// <summary>
    /// the base .cs of the trilogy of a <see cref="LoggableItemSelector"/>, <see cref="LoggableItemCategory"/> and <see cref="LoggableItemOption"/>
    /// <see cref="LoggableItemSelector"/> that contains many <see cref="LoggableItemCategory"/>, which in turn contain many <see cref="LoggableItemOption"/>
    /// </summary>
    public partial class LoggableItemCategory : LoggableItemCategoryContainer, IGroupableItem
    {
        /// <summary>
        /// While true, Item_PropertyChanged skips the callback so that a bulk change produces one
        /// notification instead of one per option.
        /// </summary>
        private bool isBulkSelecting;
        /// <summary>
        /// Null or empty means no filter is applied.
        /// </summary>
        private string? searchText;

        private readonly string name;
        private readonly string details;
        private readonly IEnumerable<LoggableItemOption> items;

        private LoggableItemOption? selectedOption;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoggableItemCategory(string name, bool isSingleSelection)
        {
            this.IsSingleSelection = isSingleSelection;
            this.name = name;
            // Details is never changed after this, so HasDetails is false for this class.
            this.details = string.Empty;

            this.selectedOption = null;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.name;
        }

        // We want to display items grouped by what kind of ECU they are from
        public string GroupName
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init;
        }

        public string Details
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.details;
        }

        public bool HasDetails
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => !string.IsNullOrEmpty(this.details);
        }

        public IEnumerable<LoggableItemOption> Items
        {
            get => this.items;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init
            {
                this.items = value;
                // Items is the only place options are wired to this category, so options must be
                // supplied through the initializer for selection changes to be reported.
                foreach (var option in value)
                {
                    option.PropertyChanged += this.Item_PropertyChanged;
                }
            }
        }

        public IEnumerable<LoggableItemOption> DisplayItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.FilteredItems;
        }

        /// <summary>
        /// returns items that match the current search criteria
        /// </summary>
        protected virtual IEnumerable<LoggableItemOption> FilteredItems
        {
            // The Where query is evaluated again on each enumeration, so it reflects the search
            // text current at that time. For example, "rpm" matches "Engine RPM" because of the
            // case-insensitive comparison.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => string.IsNullOrEmpty(this.searchText) ? this.items : this.items.Where(option => option.Name.Contains(this.searchText, StringComparison.CurrentCultureIgnoreCase));
        }

        public virtual bool DisplaySelectionOptions
        {
            // The base category offers no extra display option; derived classes override this
            // together with SelectionOptionName and ToggleSelectionOptionCore.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        public virtual string SelectionOptionName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => string.Empty;
        }

        /// <summary>
        /// The RelayCommand attribute generates a ToggleSelectionOptionCommand for binding, which
        /// forwards to the overridable core method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [RelayCommand]
        void ToggleSelectionOption()
        {
            this.ToggleSelectionOptionCore();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ToggleSelectionOptionCore()
        {
        }

        public int NumberOfSelectedItems
        {
            // Counts over all items, not only the ones shown by the current search.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.items.Count(option => option.IsSelected);
        }

        public IEnumerable<LoggableItemOption> AllItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.items;
        }

        /// <summary>
        /// returns all items that are currently being displayed
        /// </summary>
        public IEnumerable<LoggableItemOption> AllDisplayItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.DisplayItems;
        }

        public IEnumerable<WelmeBex.Utilities.LoggableItem> SelectedItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // In single selection the option flags are ignored and at most one item is
                // yielded. Otherwise every selected option in AllItems is yielded in list order,
                // regardless of the search filter.
                if (this.IsSingleSelection) // only use selected option if we are in single selection
                {
                    if (this.SelectedOption is not null)
                    {
                        yield return this.SelectedOption.Item;
                    }
                }
                else
                {
                    foreach (var item in this.AllItems)
                    {
                        if (item.IsSelected)
                        {
                            yield return item.Item;
                        }
                    }
                }
            }
        }

        public WelmeBex.Utilities.LoggableItem SelectedItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // only expected to be called when we are in single selection mode
                if (this.IsSingleSelection)
                {
                    if (this.SelectedOption is not null)
                    {
                        return this.SelectedOption.Item;
                    }
                }

                // Reached both when not in single selection and when no option has been chosen
                // yet.
                throw new IndexOutOfRangeException();
            }
        }

        public LoggableItemOption? SelectedOption
        {
            get => this.selectedOption;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null clears the reference but leaves the previous option's IsSelected
                // flag as it was.
                this.selectedOption = value;

                if (value is not null)
                {
                    value.IsSelected = true; // single select option we need to notify
                }

                // Raised on every set, even with the same value. LoggableItemSelector listens for
                // this property name to apply single selection across categories.
                this.OnPropertyChanged(nameof(this.SelectedOption));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SelectAll()
        {
            // In single selection nothing is selected, and the callback is not invoked either.
            this.isBulkSelecting = true;

            // only do this if not in single selection
            if (!this.IsSingleSelection)
            {
                foreach (var option in this.AllItems)
                {
                    option.IsSelected = true;
                }

                // One callback for the whole batch, after all flags have been set.
                this.OnSelectedAction?.Invoke(this);
            }

            this.isBulkSelecting = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeselectAll()
        {
            this.isBulkSelecting = true;

            // Runs in both selection modes, and the callback below fires even when no option was
            // selected beforehand.
            foreach (var option in this.AllItems)
            {
                option.IsSelected = false;
            }

            this.OnSelectedAction?.Invoke(this);

            this.isBulkSelecting = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [RelayCommand]
        void PerformSearch(string text)
        {
            // The RelayCommand attribute generates PerformSearchCommand, which takes the search
            // text as its parameter. Notifying DisplayItems makes bound views enumerate the filter
            // again.
            this.searchText = text;
            this.OnPropertyChanged(nameof(this.DisplayItems));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NotifyDetailsChanged()
        {
            this.OnPropertyChanged(nameof(this.HasDetails));
            this.OnPropertyChanged(nameof(this.Details));
        }

        // need to keep track of whether or not each item selected, need to only trigger the "OnSelectionChanged" once if selection was a bulk thing
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Item_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Options raise IsSelected only when the value actually changes, so setting an option
            // to the value it already has reaches nothing here.
            if (e.PropertyName is nameof(LoggableItemOption.IsSelected))
            {
                if (this.isBulkSelecting is false)
                {
                    this.OnSelectedAction?.Invoke(this);
                }
            }
        }
    }
}
