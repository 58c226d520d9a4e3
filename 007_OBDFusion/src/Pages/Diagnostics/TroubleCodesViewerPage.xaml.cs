using WelmeBex.Mvvm.Core.Primitives;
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
            Items = [.. troubleCodeGroup.Codes.GroupBy(code => code.Status)
                .Select(status => new NameDetailsImageGroup(status.Key.ToString(), status.Select(code => new TroubleCodeRow { Name = code.Code, Details = code.Description, Code = code })))]
        };
    }
}
