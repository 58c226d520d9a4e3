/*
 * Shows a local notification, and defines an importance scale for such notifications.
 */
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.Notifications;

public enum NotificationImportance
{
    Default,
    Low,
    High
}

public interface INotificationService
{
    Task ShowLocalNotificationAsync( Notification notification );
}
