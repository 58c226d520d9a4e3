using Microsoft.Maui.Controls;

namespace OBDFusion.Views;

/// <summary>
/// A transparent view that can be used to lock the screen and show a spinning activity indicator
/// </summary>
public partial class EmptyProgressView : ContentView
{
    /// <summary>
    /// Constructor
    /// </summary>
    public EmptyProgressView()
    {
        // Nothing is wired in code; the lock and the indicator come entirely from the XAML.
        InitializeComponent();
    }
}
