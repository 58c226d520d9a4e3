using WelmeBex.InAppPurchasing;
using WelmeBex.Resources;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// An implementation of the <see cref="IInAppPurchaseDialogService" /> interface.
/// </summary>
public class InAppPurchaseDialogService(IDialogService dialogService) : IInAppPurchaseDialogService
{
    public Task DisplayOKDisconnectAlert(string title, string message) => dialogService.DisplayOKAlert(title, message);
}
