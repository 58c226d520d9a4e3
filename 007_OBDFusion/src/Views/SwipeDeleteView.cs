/*
 * A swipe view that can show a Delete item on its right side. CanDelete adds or removes one reused
 * delete item. DeleteCommand attaches or detaches the handler that runs the command when the item
 * is invoked. DeleteCommandParameter is copied onto the item. After each change to the right
 * items, both item collections are replaced so the swipe shows the current set.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace OBDFusion.Views
{
    public partial class SwipeDeleteView : SwipeView
    {
        /// <summary>
        /// CanDelete defaults to false, so the delete item is absent until it is set to true.
        /// </summary>
        public static readonly BindableProperty CanDeleteProperty = BindableProperty.Create(nameof(CanDelete), typeof(bool), typeof(SwipeDeleteView), false, propertyChanged: OnCanDeletePropertyChanged);
        public static readonly BindableProperty DeleteCommandProperty = BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(SwipeDeleteView), propertyChanged: OnDeleteCommandPropertyChanged);
        public static readonly BindableProperty DeleteCommandParameterProperty = BindableProperty.Create(nameof(DeleteCommandParameter), typeof(object), typeof(SwipeDeleteView), propertyChanged: OnDeleteCommandParameterPropertyChanged);

        /// <summary>
        /// There is one item per view, created once. CanDelete adds and removes this same instance,
        /// which keeps the identity check in CheckExistingItem working.
        /// </summary>
        private SwipeItemView DeleteItem = new SwipeItemView();

        /// <summary>
        /// Looks for this exact instance among the right items only.
        /// </summary>
        private bool CheckExistingItem(SwipeItemView item) => RightItems.Contains(item);

        /// <summary>
        /// Hands the swipe view new item collections, so that it shows its items as they are now.
        /// </summary>
        private void RefreshSwipeView()
        {
            // New collections are built from the current ones, so the items stay the same while
            // the collection objects change.
            LeftItems = new SwipeItems(LeftItems);
            RightItems = new SwipeItems(RightItems);
        }

        /// <summary>
        /// Closes the swipe first, then runs the delete command only if it can execute. The row
        /// content is hidden only when the command ran.
        /// </summary>
        private void Item_Invoked(object sender, EventArgs e)
        {
            this.Close();

            if (DeleteCommand?.CanExecute(DeleteCommandParameter) == true)
            {
                DeleteCommand.Execute(DeleteCommandParameter);

                // Hiding the content changes only this view; what happens to the data is up to the
                // command.
                Content.IsVisible = false;
            }
        }

        public bool CanDelete
        {
            set => SetValue(CanDeleteProperty, value);
        }

        private static void OnCanDeletePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            SwipeDeleteView control = (SwipeDeleteView)bindable;
            // Convert.ToBoolean turns a null value into false, so a cleared binding removes the
            // item.
            if (Convert.ToBoolean(newValue))
            {
                // The check keeps the item from being added twice to RightItems.
                if (control.CheckExistingItem(control.DeleteItem) == false)
                {
                    control.RightItems.Add(control.DeleteItem);
                }
            }
            else
            {
                if (control.CheckExistingItem(control.DeleteItem) == true)
                {
                    control.RightItems.Remove(control.DeleteItem);
                }
            }

            //Remove Refresh items from Left and Right
            control.RefreshSwipeView();
        }

        public ICommand? DeleteCommand
        {
            get => (ICommand?)GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        private static void OnDeleteCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            SwipeDeleteView control = (SwipeDeleteView)bindable;
            // Detaching first keeps the handler attached at most once when the command changes
            // from one non-null value to another.
            control.DeleteItem.Invoked -= control.Item_Invoked;
            // With a null command the handler stays detached, so invoking the item does nothing.
            if (newvalue != null)
            {
                control.DeleteItem.Invoked += control.Item_Invoked;
            }
        }

        public object? DeleteCommandParameter
        {
            get => GetValue(DeleteCommandParameterProperty);
            set => SetValue(DeleteCommandParameterProperty, value);
        }

        private static void OnDeleteCommandParameterPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            SwipeDeleteView control = (SwipeDeleteView)bindable;
            // The item has no Command of its own in this class; Item_Invoked passes
            // DeleteCommandParameter to the command itself.
            control.DeleteItem.CommandParameter = newvalue;
        }

        public SwipeDeleteView() : base()
        {
            // The color is looked up under the key "deletedColor" in the view's own resources. If
            // the key is missing, color is null and the cast leaves the item without a background
            // color.
            Resources.TryGetValue("deletedColor", out object color);
            DeleteItem.BackgroundColor = (Color)color;

            // The label sits on the right, on one line with no wrapping, 20 units from the right
            // edge.
            Label deleteLabel = new Label
            {
                Text = "Delete",
                LineBreakMode = LineBreakMode.NoWrap,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End, 
                FontSize = 18,
                Margin = new Thickness(0, 0, 20, 0)
            };

            DeleteItem.Content = deleteLabel;
        }
    }
}
