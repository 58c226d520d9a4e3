using WelmeBex.AppCore.Interfaces;
using WelmeBex.Mvvm.ViewModels.Progress;
using Microsoft.Maui.Controls;

namespace OBDFusion.Views;

/// <summary>
/// Progress view that shows a prompt while an operation runs
/// </summary>
public partial class ProgressView : PopupView
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="viewModel">View model used by the popup</param>
    public ProgressView(ICloseableAsync viewModel) : base(viewModel)
    {
        // The binding context is already set by the base constructor.
        InitializeComponent();
    }

    /// <summary>
    /// Set the prompt text
    /// </summary>
    private static void ProgressTextEditor_TextChanged(ProgressViewModel viewModel, string text)
    {
        // A null view model is ignored.
        if (viewModel is ProgressViewModel promptViewModel)
        {
            // The editor text goes to PromptText, not ProgressText.
            promptViewModel.PromptText = text;
        }
    }
}
