using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.ViewModels.Logs;

public partial class MessagesViewModel : ObservableViewModel
{
    /// <summary>
    /// The first part of the page's title.
    /// </summary>
    public string PageTitlePreface { get; private set; }

    /// <summary>
    /// The name the errors of this screen are handled under.
    /// </summary>
    private string EntityName => PageTitlePreface;

    /// <summary>
    /// The error service shows each error as it is raised (see HandleIfErrorExistsAsync), so a
    /// screen has nothing to hook to it.
    /// </summary>
    private void HookErrorService(IErrorService errorService)
    {
    }

    private void UnHookErrorService(IErrorService errorService)
    {
    }
}
