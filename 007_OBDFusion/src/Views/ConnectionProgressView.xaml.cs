using WelmeBex.AppCore.Interfaces;

namespace OBDFusion.Views;

/// <summary>
/// Connection progress view
/// </summary>
public partial class ConnectionProgressView : PopupView
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="viewModel">View model used by the popup</param>
    public ConnectionProgressView(ICloseableAsync viewModel) : base(viewModel)
    {
        // The base constructor has already set the binding context to the view model, so XAML
        // bindings resolve as soon as the controls exist.
        InitializeComponent();
    }

    private static void ProgressTextEditor_TextChanged(ConnectionProgressViewModel viewModel, string text)
    {
        // A null view model fails the pattern test and the text is dropped.
        if (viewModel is ConnectionProgressViewModel connectionProgressViewModel)
        {
            connectionProgressViewModel.Status = text;
        }
    }
}
