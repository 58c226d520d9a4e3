/*
 * Builds one labelled switch per available graph item, in list order, and adds each to the grid.
 * Each switch shows the item's Selected flag and is bound to the view model's select command, with
 * that item as the parameter.
 */
using OBDFusion.Views;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Logs.Graphing;

namespace OBDFusion.Pages.Logs;

public partial class EditGraphPage : ContentPage
{
    public EditGraphPage(EditGraphViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;

        for (int i = 0; i < viewModel.AvailableGraphItems.Count; i++)
        {
            GraphItemViewModel graphItem = viewModel.AvailableGraphItems[i];

            // Identifier holds the item's index in AvailableGraphItems.
            LabelledSwitch cell = new LabelledSwitch()
            {
                Label = graphItem.DisplayName,
                Identifier = i
            };

            cell.SetBinding(LabelledSwitch.ValueCommandProperty, new Binding(nameof(EditGraphViewModel.SelectGraphItemCommand), source: viewModel));
            cell.SetBinding(LabelledSwitch.CommandParameterProperty, new Binding(".", source: graphItem));
            cell.SetBinding(LabelledSwitch.ValueProperty, new Binding(nameof(GraphItemViewModel.Selected), source: graphItem));

            gridView.Add(cell);
        }
    }
}
