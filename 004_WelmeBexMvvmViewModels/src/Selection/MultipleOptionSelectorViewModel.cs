/*
 * A dialog view model for choosing several items from a list. Its own list holds the given items,
 * and it listens to each item's change notifications, so any toggle re-evaluates whether OK can
 * run and whether every item is selected. That all-selected flag drives the toggle-all command and
 * its caption. OK and Cancel both set IsCanceled and then raise CloseRequested, which the caller
 * awaits before reading SelectedItems.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Resources.General;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace WelmeBex.Mvvm.ViewModels.Selection;

public partial class MultipleOptionSelectorViewModel
   : ObservableViewModel, ICloseableAsync
{
   private readonly IErrorService errorService;

   private readonly bool requireSelection;
   private readonly string toggleAllCaption;

   private readonly List<MultipleOptionItem> items;

   private bool isChangingSelectedOnAllItems;
   private bool areAllItemsSelected = false;

   private bool isCanceled;

   public MultipleOptionSelectorViewModel(
      string title,
      IEnumerable<MultipleOptionItem> items,
      IErrorService errorService,
      MultipleOptionSelectorDialogOptions dialogOptions)
   {
      this.errorService = errorService;

      Title = title;
      // The spread copies the items into a new list, and each item gets a handler that runs on any
      // of its property changes.
      this.items = [.. items];
      this.items.ForEach(o => o.PropertyChanged += (sender, _) => OnItemIsSelectedChanged(sender as MultipleOptionItem));

      requireSelection = dialogOptions.RequireSelection;
      toggleAllCaption = dialogOptions.ToggleAllCaption;

      // The field is set directly, so no notifications fire during construction. With an empty
      // list All returns true, so the caption starts as the select-none text.
      areAllItemsSelected = this.items.All(o => o.IsSelected);
   }

   public string Title { get; }

   public List<MultipleOptionItem> Items => items;
   /// <summary>
   /// A new array is built on every read, in list order.
   /// </summary>
   public MultipleOptionItem[] SelectedItems => [.. Items.Where(o => o.IsSelected)];

   public bool IsCanceled
   {
      get => isCanceled;
      private set
      {
         if (isCanceled == value)
            return;

         isCanceled = value;
         OnPropertyChanged();
      }
   }

   /// <summary>
   /// The dialog's own caption is used only when it is not null; otherwise the select-all text is
   /// shown.
   /// </summary>
   public string ToggleAllCaption => areAllItemsSelected ? Strings.SelectNoneText : toggleAllCaption ?? Strings.SelectAllText;

   /// <summary>
   /// For example, with a selection required and nothing ticked this is false; without the
   /// requirement it is always true.
   /// </summary>
   internal bool CanExecuteOK => SelectedItems.Length != 0 || !requireSelection;

   public bool AreAllItemsSelected
   {
      get => areAllItemsSelected;
      set
      {
         if (areAllItemsSelected == value)
            return;

         areAllItemsSelected = value;
         ToggleAllItemsSelectedCommand.NotifyCanExecuteChanged();
         OnPropertyChanged(nameof(ToggleAllCaption));
      }
   }

   private void SelectAll()
   {
      isChangingSelectedOnAllItems = true;

      // Each assignment raises the item's change handler, so AreAllItemsSelected turns true only
      // once the last item is set.
      Items.ForEach(o => o.IsSelected = true);

      isChangingSelectedOnAllItems = false;
   }

   private void SelectNone()
   {
      isChangingSelectedOnAllItems = true;

      Items.ForEach(o => o.IsSelected = false);

      isChangingSelectedOnAllItems = false;
   }

   [RelayCommand]
   private void ToggleSelected(MultipleOptionItem item) => item.IsSelected = !item.IsSelected;

   private void OnItemIsSelectedChanged(MultipleOptionItem item)
   {
      OKCommand.NotifyCanExecuteChanged();
      // Recomputing over the whole list keeps the flag right however the item changed, including
      // changes made through ToggleSelected.
      AreAllItemsSelected = items.All(o => o.IsSelected);
   }

   [RelayCommand]
   private void ToggleAllItemsSelected()
   {
      if (AreAllItemsSelected)
         SelectNone();
      else
         SelectAll();
   }

   [RelayCommand(CanExecute = nameof(CanExecuteOK))]
   private async Task OK()
   {
      // The result is set before closing so that handlers of CloseRequested already see it.
      IsCanceled = false;
      await CloseAsync();
   }

   [RelayCommand]
   private async Task Cancel()
   {
      IsCanceled = true;
      await CloseAsync();
   }

   public event AsyncEventHandler CloseRequested;

   /// <summary>
   /// With no subscriber this returns a completed task, so awaiting never fails. With several
   /// subscribers only the last handler's task is returned.
   /// </summary>
   public Task CloseAsync() => CloseRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;
}
