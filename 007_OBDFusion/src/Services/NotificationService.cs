using WelmeBex.AppCore.Notifications;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

/// <summary>
/// MAUI has no local notifications: a notification shows as a toast on the page shown.
/// </summary>
public sealed class NotificationService(IDialogService dialogService) : INotificationService
{
    public Task ShowLocalNotificationAsync(Notification notification) =>
        dialogService.DisplayToast($"{notification.Title}: {notification.Body}");
}
