using System.Threading.Tasks;
using WelmeBex.Dashboards.Management;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Represents a service that interfaces with the <see cref="IDashboardManager"/> object to perform various dashboard operations.
    /// </summary>
    public interface IDashboardService
    {
        /// <summary>
        /// The dashboard manager instance.
        /// </summary>
        IDashboardManager Manager { get; }
        /// <summary>
        /// Indicates that the database is initialized.
        /// </summary>
        bool IsDatabaseInitialized { get; }
        /// <summary>
        /// Instructs the app to use the simple dashboard manager which is bound to a device directly without an account.
        /// </summary>
        bool UseSimpleDashboardManagement { get; }

        /// <summary>
        /// Asynchronously initializes the dashboard service.
        /// </summary>
        Task InitializeAsync();
    }
}
