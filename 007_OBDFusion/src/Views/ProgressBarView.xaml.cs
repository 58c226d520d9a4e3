using WelmeBex.AppCore.Interfaces;
using WelmeBex.Mvvm.ViewModels.Progress;
using Microsoft.Maui.Controls;

namespace OBDFusion.Views;

/// <summary>
/// Progress bar view
/// </summary>
public partial class ProgressBarView : PopupView
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="viewModel">View model used by the popup</param>
    public ProgressBarView(ICloseableAsync viewModel) : base(viewModel)
    {
        // The base constructor has set the binding context before the XAML bindings are created.
        InitializeComponent();
    }

    /// <summary>
    /// Set the progress text
    /// </summary>
    private static void ProgressTextEditor_TextChanged(ProgressBarViewModel viewModel, string text)
    {
        // A null view model fails the test and the text is dropped.
        if (viewModel is ProgressBarViewModel progressViewModel)
        {
            // The text is written to the view model's progress text.
            progressViewModel.ProgressText = text;
        }
    }

    /// <summary>
    /// Set the progress bar value
    /// </summary>
    private static void ProgressBar_ProgressChanged(ProgressBarViewModel viewModel, double value)
    {
        // The value is passed through unchanged; any range limit is up to the view model.
        if (viewModel is ProgressBarViewModel progressViewModel)
        {
            // The bar's value is stored in the view model.
            progressViewModel.ProgressBarValue = value;
        }
    }

    /// <summary>
    /// Set the error text
    /// </summary>
    private static void ErrorTextEditor_TextChanged(ProgressBarViewModel viewModel, string text)
    {
        // A null view model is ignored.
        if (viewModel is ProgressBarViewModel progressViewModel)
        {
            // The error text has its own field, separate from the progress text.
            progressViewModel.ErrorText = text;
        }
    }
}
