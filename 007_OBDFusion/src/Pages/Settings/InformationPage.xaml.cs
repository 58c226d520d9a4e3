using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels;

namespace OBDFusion.Pages.Settings;

public partial class InformationPage : LifecycleContentPage
{
}
