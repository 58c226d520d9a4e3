using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.Mvvm.ViewModels.Maps;

namespace OBDFusion.Pages.Maps;

public partial class MapsPage : LifecycleContentPage, IHandleSafeArea
{
    /// <summary>
    /// Loads the XAML and gives the view model the page's map to draw on.
    /// </summary>
    public MapsPage(MapsViewModel viewModel) : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
        viewModel.SetRenderer(mapRenderer);
    }

    /// <summary>
    /// The map reaches the screen's edges.
    /// </summary>
    public bool UseSafeArea => false;
}
