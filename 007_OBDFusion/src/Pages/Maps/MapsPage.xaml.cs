using Microsoft.Maui.Maps;
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.Mvvm.ViewModels.Maps;

namespace OBDFusion.Pages.Maps;

public partial class MapsPage : LifecycleContentPage, IHandleSafeArea
{
    /// <summary>
    /// Only loads the XAML; safe-area handling is declared through IHandleSafeArea.
    /// </summary>
    public MapsPage()
    {
        InitializeComponent();
    }
}
