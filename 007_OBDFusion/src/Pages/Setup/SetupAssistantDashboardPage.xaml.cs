using OBDFusion.Resources;
using OBDFusion.Services;
using OBDFusion.Services.Commands;
using OBDFusion.ViewModels.Dashboards;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.ViewModels.Grids;
using WelmeBex.Mvvm.Core.Views.Grids;
using WelmeBex.Mvvm.ViewModels.Grids;
using WelmeBex.Mvvm.Views;
using SingleOptionItem = WelmeBex.Mvvm.Core.Primitives.SingleOptionItem;

namespace OBDFusion.Pages.Setup;

/// <summary>
/// Setup assistant step for choosing a dashboard.
/// </summary>
public class SetupAssistantDashboardPage : NextSequencerContentPage
{
}
