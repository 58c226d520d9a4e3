using WelmeBex.Graphing.Interfaces;
using WelmeBex.Mvvm.ViewModels.Diagnostics;
using WelmeBex.ViewModels.Common;
using SfListView = Syncfusion.Maui.ListView.SfListView;

namespace OBDFusion.Pages.Diagnostics;

/// <summary>
/// A content page for displaying and managing trouble codes from a vehicle.
/// </summary>
public partial class TroubleCodesPage : Common.LifecycleContentPage
{
}
