/*
 * Code-behind for a XAML view that only loads its markup.
 */
using WelmeBex.Mvvm.Core.Primitives;

namespace OBDFusion.Pages.Monitors;

public partial class TestResultsView : ContentView
{
    public TestResultsView()
    {
        InitializeComponent();
    }
}
