using WelmeBex.Utilities;
using WelmeBex.Utilities.DashboardManagement.Repository;

namespace WelmeBex.Dashboards.Management
{
    /// <summary>
    /// Creates default dashboards
    /// </summary>
    public interface ICreateDefaultDashboards
    {
        /// <summary>
        /// Creates the default dashboards.
        /// </summary>
        /// <returns></returns>
        IList<DashboardInformation> CreateDefaultDashboards();
    }
}
