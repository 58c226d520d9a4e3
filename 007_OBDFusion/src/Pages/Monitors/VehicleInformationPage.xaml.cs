using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Monitors;

namespace OBDFusion.Pages.Monitors;

public partial class VehicleInformationPage : LifecycleContentPage
{
    /// <summary>
    /// Only loads the XAML; lifecycle handling comes from LifecycleContentPage.
    /// </summary>
    public VehicleInformationPage()
    {
        InitializeComponent();
    }
}
