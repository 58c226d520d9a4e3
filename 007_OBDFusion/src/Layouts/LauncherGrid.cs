/*
 * Lays out launcher tiles in a single vertical stack. The items given to ItemsSource are filtered
 * to the enabled ones and sorted by PreferredDisplayOrder. Each one becomes a TappableFrame
 * wrapping a LauncherView, spanning two columns on its own row. Tapping a tile runs
 * NavigateCommand with its LauncherPageItem as parameter. NavigateCommand has to be set before
 * ItemsSource, because each frame copies the command when it is built and later changes do not
 * reach existing tiles.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using OBDFusion.Primitives;
using WelmeBex.AppCore.Primitives;

namespace OBDFusion.Layouts
{
    public class LauncherGrid : TransposableGrid
    {
        #region BindableProperties

        /// <summary>
        /// OneTime binding reads the source once. A new value assigned later appends its tiles
        /// after the existing ones, as nothing here clears Children or RowDefinitions.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<LauncherPageItem>), typeof(LauncherGrid), default, BindingMode.OneTime, null, OnItemsSourceChanged); 
        #endregion

       #region Public Properties
        public IEnumerable<LauncherPageItem> ItemsSource
        {
            set { SetValue(ItemsSourceProperty, value); }
        }
        public ICommand NavigateCommand
        {
            set { _navigateCommand = value; }
        }
        #endregion
        ICommand _navigateCommand;

        public LauncherGrid()
		{
            // Dynamic resources keep the row and column definitions tied to the resource
            // dictionary, so they change if those keys are redefined at runtime.
            SetDynamicResource(RowDefinitionsProperty, "GridLauncherPortraitRows");
            SetDynamicResource(ColumnDefinitionsProperty, "GridLauncherPortraitColumns");
        }
        #region Methods.
        public void AddLauncherPage(LauncherPageItem launcherPageItem)
        {
            // The corner radius is fixed once, from the orientation at creation: 70 in landscape,
            // 35 in portrait.
            var itemFrame = new TappableFrame
            {
                ShowTapEffect = true,
                BorderColor = Colors.Black,
                CornerRadius = WelmeBex.Maui.DeviceInfo.IsLandscape ? 70 : 35,
                Clicked = _navigateCommand,
                ClickCommandParameter = launcherPageItem,
                IsTransparent = true,
                Content = new LauncherView(launcherPageItem)
            };
            { Grid.SetColumnSpan(itemFrame, 2); }
            // Spanning both columns, each tile takes the next row, added when the grid has none left.
            if (RowDefinitions.Count <= Children.Count) { RowDefinitions.Add(new RowDefinition()); }
            // The row index is the child count before the add, so tiles fill rows 0, 1, 2 in
            // order. For example, with two tiles and two rows, the third gets a new row and row
            // index 2.
            Grid.SetRow(itemFrame, Children.Count);
            AddChild(itemFrame);
        }
        private void AddChild(IView child)
        {
            Children.Add(child);
        }
        #endregion
        #region Property Changed Handlers

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var layout = (LauncherGrid)bindable;
            if (newValue != null)
            {
                var ItemsSource = newValue as IEnumerable<LauncherPageItem>;
                // OrderBy is stable, so enabled items with equal PreferredDisplayOrder keep their
                // order from the source.
                foreach (var item in from i in ItemsSource
                                     where i.IsEnabled == true
                                     orderby i.PreferredDisplayOrder ascending
                                     select i)
                {
                    layout.AddLauncherPage(item);
                }
            }
        }
        #endregion
    }
}
