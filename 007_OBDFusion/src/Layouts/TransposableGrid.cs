/*
 * Grid that keeps a spare set of column and row definitions and swaps them in when IsTransposed
 * becomes true. Each axis is swapped only if its spare collection was set, and the displaced
 * collection is stored as the new spare, so the next swap restores the first layout. Setting
 * IsTransposed to false changes nothing. Since the callback runs only when the value changes,
 * going true, false, true leaves the spare, then the spare, then the original definitions active.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using System.ComponentModel;

namespace OBDFusion.Layouts
{
    public class TransposableGrid : Grid
    {
        #region BindableProperties
        public static readonly BindableProperty TransposedColumnDefinitionsProperty = BindableProperty.Create(nameof(TransposedColumnDefinitions), typeof(ColumnDefinitionCollection), typeof(TransposableGrid), default);
        public static readonly BindableProperty TransposedRowDefinitionsProperty = BindableProperty.Create(nameof(TransposedRowDefinitions), typeof(RowDefinitionCollection), typeof(TransposableGrid), default);
        /// <summary>
        /// Defaults to false, so a grid starts with its ordinary definitions and swaps only on the
        /// first change to true.
        /// </summary>
        public static readonly BindableProperty IsTransposedProperty = BindableProperty.Create(nameof(IsTransposed), typeof(bool), typeof(TransposableGrid), default, propertyChanged: OnTransposed);
        #endregion
        #region Public Properties

        /// <summary>
        /// The converter lets XAML give the spare columns as a string, the same way as the grid's
        /// own ColumnDefinitions.
        /// </summary>
        [TypeConverter(typeof(ColumnDefinitionCollectionTypeConverter))]
        public ColumnDefinitionCollection TransposedColumnDefinitions
        {
            set
            {
                SetValue(TransposedColumnDefinitionsProperty, value);
            }
        }
        [TypeConverter(typeof(RowDefinitionCollectionTypeConverter))]
        public RowDefinitionCollection TransposedRowDefinitions
        {
            set
            {
                SetValue(TransposedRowDefinitionsProperty, value);
            }
        }
        public bool IsTransposed
        {
            set
            {
                SetValue(IsTransposedProperty, value);
            }
        }
        #endregion
        /// <summary>
        /// Only a change to true triggers a swap. A change to false returns with the definitions
        /// left as they are.
        /// </summary>
        static void OnTransposed(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = ((TransposableGrid)bindable);
            var isTransposed = (bool)newValue;
            if (isTransposed)
            {
                // perform column swap only when it is transposable
                if (grid.GetValue(TransposedColumnDefinitionsProperty) is ColumnDefinitionCollection transposedColumns)
                {
                    // The active collection is saved before being replaced so it can become the
                    // spare. Without it the original layout would be lost.
                    var temp = grid.ColumnDefinitions;
                    grid.ColumnDefinitions = transposedColumns;
                    grid.TransposedColumnDefinitions = temp;
                }
                // Rows are handled independently of columns, so a grid with only spare columns
                // swaps just its columns.
                if (grid.GetValue(TransposedRowDefinitionsProperty) is RowDefinitionCollection transposedRows)
                {
                    var temp = grid.RowDefinitions;
                    grid.RowDefinitions = transposedRows;
                    grid.TransposedRowDefinitions = temp;
                }
            }
        }
    }
}
