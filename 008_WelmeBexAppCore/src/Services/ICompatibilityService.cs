using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Checks whether the device's display suits the app and tells the user if it does not.
    /// </summary>
    public interface ICompatibilityService
    {
        /// <summary>
        /// Displays notifications to the user which indicates the device's 
        /// screen resolution could be improved.
        /// </summary>
        /// <returns><c>True</c> if the notifications were displayed; otherwise, <c>false</c>.</returns>
        Task<bool> DisplayCompatibilityNotificationsAsync();

        /// <summary>
        /// The app's checks and dialogs that the compatibility service calls.
        /// </summary>
        System.Func<Task<bool>> CheckAdministratorPrivilegesFunc { get; set; }

        System.Func<Task<bool>> CheckComPortPermissionsFunc { get; set; }

        System.Func<string, Task> DisplayJarDownloadDlgFunc { get; set; }

        System.Func<string, Task> DisplaySerialPortDelayDlgFunc { get; set; }

        System.Func<string, string, Task> DisplayMessageFunc { get; set; }
    }
}
