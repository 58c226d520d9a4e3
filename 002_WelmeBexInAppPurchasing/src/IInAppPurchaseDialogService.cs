/*
 * Contract for showing an awaitable alert with a title and a message.
 */
using System.Threading.Tasks;

namespace WelmeBex.InAppPurchasing
{
    public interface IInAppPurchaseDialogService
    {
        Task DisplayOKDisconnectAlert(string title, string message);
    }
}
