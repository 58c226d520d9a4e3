/*
 * Holds one dashboard's row in the management list: its stored information, a built page layout, a
 * display name, and the label and icon for the copy-or-unlink action. The label and icon depend on
 * whether the dashboard is linked to the local repository. TearDown disposes the page layout.
 */
using WelmeBex.AppCore;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using WelmeBex.Utilities.DashboardManagement.Repository;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Management;

public class DashboardManagementRow : ObservableViewModel
{
    private readonly DashboardInformation dashboardInformation;
    private IDashboardPageLayout dashboardView;
    private readonly string defaultName;
    private readonly string dashboardName;

    internal DashboardManagementRow(DashboardInformation dashboardInformation, SingleDashboardPage dashboardPage)
    {
        this.dashboardInformation = dashboardInformation;

        // Fallback name from the 1-based page number, e.g. page index 0 gives the tab name
        // followed by " 1"; it is used only when the stored name is empty or whitespace.
        defaultName = Language.Dashboard_TabName + " " + (dashboardInformation.PageIndex + 1);
        dashboardName = string.IsNullOrWhiteSpace(dashboardInformation.DashboardName)
                                ? defaultName
                                : dashboardInformation.DashboardName;

        this.dashboardView = dashboardPage;

        // A dashboard linked to local storage offers copying with the duplicate icon; any other
        // dashboard offers unlinking with the link icon.
        CopyOrUnlinkText = LocalRepository.IsDashboardLinkedToLocal(DashboardInformation)
            ? Language.Dashboard_Copy
            : Language.Dashboard_Unlink;

        CopyOrUnlinkImage = LocalRepository.IsDashboardLinkedToLocal(DashboardInformation)
            ? "duplicate"
            : "link";
    }

    internal DashboardInformation DashboardInformation => dashboardInformation;

    public IDashboardPageLayout DashboardView
    {
        get => dashboardView;
        private set
        {
            dashboardView = value;
        }
    }

    public string CopyOrUnlinkImage { get; }

    public string CopyOrUnlinkText { get; }

    internal void CreateDashboardView()
    {
        if (dashboardView is not null)
        {
            return;
        }
    }

    internal void TearDown()
    {
        // Nulling the field after Dispose makes a second call do nothing.
        dashboardView?.Dispose();
        dashboardView = null;
    }
}
