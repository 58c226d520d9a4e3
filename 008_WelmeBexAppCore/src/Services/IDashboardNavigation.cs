using WelmeBex.Core.Graphics;
using WelmeBex.Dashboards;
using WelmeBex.Utilities.VehicleManagement;
using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// A service that manages dashboard navigations.
    /// </summary>
    public interface IDashboardNavigation
    {
        /// <summary>
        /// Opens the display configuration page.
        /// </summary>
        /// <param name="dashboardItem">The dashboard item.</param>
        Task OpenDisplayConfigurationAsync(DashboardItem dashboardItem);
        /// <summary>
        /// Opens the style editor page.
        /// </summary>
        /// <param name="dashboardItem">The dashboard item which will have its style modified.</param>
        Task OpenStyleEditorAsync(DashboardItem dashboardItem);
        /// <summary>
        /// Going to the dashboard management page.
        /// </summary>
        /// <returns>True if should refresh prior page, otherwise false.</returns>
        Task<bool> OpenDashboardManagementAsync();
        /// <summary>
        /// Opens the gauge size and location page.
        /// </summary>
        /// <param name="dashboardPage">The dashboard page.</param>
        /// <param name="dashboardItem">The dashboard item.</param>
        Task OpenGaugeSizeAndLocationEditorAsync(SingleDashboardPage dashboardPage, DashboardItem dashboardItem);
        /// <summary>
        /// Opens the copy and link dashboards navigation.
        /// </summary>
        /// <param name="activeVehicle">The active vehicle.</param>
        /// <returns>True if should refresh prior page, otherwise false.</returns>
        Task<bool> OpenCopyAndLinkDashboardsPageAsync(Vehicle activeVehicle);
        /// <summary>
        /// Opens the add new display page.
        /// </summary>
        /// <param name="addNewDisplayState">The state to configure the add new display page.</param>
        Task OpenAddNewDisplayPageAsync(AddNewDisplayState addNewDisplayState);
        /// <summary>
        /// Opens the dashboard settings page.
        /// </summary>
        /// <param name="dashboardPage">The dashboard page to configure.</param>
        /// <returns>The selected background color.</returns>
        Task<Color?> OpenDashboardSettingsPageAsync(SingleDashboardPage dashboardPage);
        /// <summary>
        /// Opens the dashboard tutorial page.
        /// </summary>
        Task OpenDashboardTutorialPageAsync();
    }
}
