using WelmeBex.AppCore.Interfaces;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Views;

namespace OBDFusion.Views;

/// <summary>
/// Custom view that supports display a prompt to the user
/// </summary>
public class PopupView : Popup
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="viewModel">Method is on the view model or implemented by the code behind</param>
    public PopupView(ICloseableAsync viewModel)
    {
        // Set the binding context used by the popup
        BindingContext = viewModel;
    }
}
