/*
 * Holds the state shared by LoggableItemSelector and LoggableItemCategory: the selection mode, the
 * flat and grouped category lists, and the callback that is told when a selection changes. Views
 * bind to BindableCategories, which returns the grouped or the flat list depending on
 * GroupCategories. Derived classes set the mode through the protected initializer and implement
 * SelectAll and DeselectAll.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.ViewModels;
using System.Runtime.CompilerServices;

namespace WelmeBex.AppCore.PIDs
{
    public abstract class LoggableItemCategoryContainer : ObservableViewModel
    {
        private readonly bool isSingleSelection;
        private readonly IEnumerable<LoggableItemCategoryGroup> groupedCategories;
        private readonly IEnumerable<LoggableItemCategory> categories;
        private readonly bool hasCategories;

        /// <summary>
        /// Receives the container whose selection changed. Derived classes invoke it without
        /// awaiting the returned Task.
        /// </summary>
        private Func<LoggableItemCategoryContainer, Task>? onSelectedAction;

        public abstract void SelectAll();

        public abstract void DeselectAll();

        public bool IsSingleSelection
        {
            get => this.isSingleSelection;
            // Protected init lets a derived constructor set the mode, which stays fixed
            // afterwards.
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected init => this.isSingleSelection = value;
        }

        public IEnumerable<object> BindableCategories
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.GroupCategories ? this.groupedCategories : this.categories;
        }
            
        internal IEnumerable<LoggableItemCategoryGroup> GroupedCategories
        {
            get => this.groupedCategories;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => this.groupedCategories = value;
        }

        internal IEnumerable<LoggableItemCategory> Categories
        {
            get => this.categories;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init => this.categories = value;
        }

        public bool HasCategories
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.categories?.Any() == true;
        }

        public bool GroupCategories
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            init;
        }

        /// <summary>
        /// This is the only public way to replace the callback. Passing null turns notifications
        /// off, which LoggableItemSelector does for a short time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOnSelected(Func<LoggableItemCategoryContainer, Task>? action)
        {
            this.OnSelectedAction = action;
        }

        public Func<LoggableItemCategoryContainer, Task>? OnSelectedAction
        {
            get => this.onSelectedAction;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => this.onSelectedAction = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LoggableItemCategoryContainer()
        {
            this.onSelectedAction = null;
        }
    }
}
