using WelmeBex.Mvvm.ViewModels.Diagnostics;
using WelmeBex.OBD2.TroubleCodes;

namespace OBDFusion.Pages.Diagnostics;

/// <summary>
/// The trouble codes last read, full screen: one group for each status.
/// </summary>
public partial class TroubleCodesViewerPage : ContentPage
{
    public TroubleCodesViewerPage(TroubleCodeGroup troubleCodeGroup)
    {
        InitializeComponent();
        BindingContext = new TroubleCodesViewerViewModel
        {
            Items = TroubleCodeRows.ByStatus(troubleCodeGroup.AsTroubleRows, Title)
        };
    }
}
