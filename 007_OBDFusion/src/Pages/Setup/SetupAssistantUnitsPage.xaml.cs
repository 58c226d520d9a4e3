using OBDFusion.Resources;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels.Grids;
using WelmeBex.Mvvm.Core.Views.Grids;
using SingleOptionItem = WelmeBex.Mvvm.Core.Primitives.SingleOptionItem;

namespace OBDFusion.Pages.Setup;

/// <summary>
/// Setup assistant step for choosing units.
/// </summary>
public class SetupAssistantUnitsPage : NextSequencerContentPage
{
}
