/*
 * Holds the page state for copying and linking dashboards. The view model keeps the active vehicle
 * and the vehicle-management, dashboard and error services it is given. It exposes a loading flag
 * that raises change notices. Each DashboardRow wraps one dashboard's information-and-selection
 * object, with a group name for grouped lists and bindable status, image and layout values that
 * notify through SetProperty.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Resources;
using WelmeBex.Utilities.VehicleManagement;

#nullable enable annotations

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Management
{
    public partial class CopyAndLinkDashboardsViewModel : ObservableViewModel, ILifecycleResponder
    {
        /// <summary>
        /// The vehicle passed in at construction; being readonly, it stays the same for the life of
        /// the view model.
        /// </summary>
        readonly Vehicle activeVehicle;
        readonly IVehicleManagementService vehicleManagementService;
        readonly IErrorService errorService;
        readonly IDashboardService dashboardService;

        /// <summary>
        /// Backing field for IsLoading; it starts false.
        /// </summary>
        bool isLoading;

        public CopyAndLinkDashboardsViewModel(Vehicle activeVehicle, IVehicleManagementService vehicleManagementService, IDashboardService dashboardService, IErrorService errorService)
        {
            this.activeVehicle = activeVehicle;
            this.vehicleManagementService = vehicleManagementService;
            this.errorService = errorService;
            this.dashboardService = dashboardService;
        }

        public bool IsLoading
        {
            get => isLoading;
            // The private setter means only this class can change the flag; SetProperty raises
            // PropertyChanged only when the value actually differs.
            private set => SetProperty(ref isLoading, value);
        }

        /// <summary>
        /// The four lifecycle hooks each return an already completed task, so callers that await
        /// them continue at once.
        /// </summary>
        public Task OnPageAppearingAsync() => Task.CompletedTask;

        public Task OnPageDisappearingAsync() => Task.CompletedTask;

        public Task OnPageLoadedAsync() => Task.CompletedTask;

        public Task OnPageUnloadedAsync() => Task.CompletedTask;
    }

    /// <summary>
    /// One row per dashboard; GroupName is the only value set from outside the class, through its
    /// internal setter.
    /// </summary>
    public class DashboardRow : ObservableViewModel, IGroupableItem
    {
        string groupName;
        readonly DashboardInformationAndSelectedState dashboardInformationAndState;
        string copyOrLinkStatus;
        bool showCopyAndLinkActions;
        string copiedOrLinkedImage;
        IDashboardLayout dashboardView;

        internal DashboardRow(DashboardInformationAndSelectedState dashboardInformationAndState, SingleDashboardPage dashboardPage)
        {
            this.dashboardInformationAndState = dashboardInformationAndState;
        }

        public string GroupName
        {
            get => groupName;
            // The internal setter lets code in this assembly place the row in a group, and bound
            // views are notified only on a change.
            internal set => SetProperty(ref groupName, value);
        }

        /// <summary>
        /// Returns the same object that was passed to the constructor.
        /// </summary>
        internal DashboardInformationAndSelectedState DashboardInformationAndState => dashboardInformationAndState;

        public string CopyOrLinkStatus
        {
            get => copyOrLinkStatus;
            private set => SetProperty(ref copyOrLinkStatus, value);
        }

        public bool ShowCopyAndLinkActions
        {
            get => showCopyAndLinkActions;
            private set => SetProperty(ref showCopyAndLinkActions, value);
        }

        public string CopiedOrLinkedImage
        {
            get => copiedOrLinkedImage;
            private set => SetProperty(ref copiedOrLinkedImage, value);
        }

        public bool IsCopiedOrLinked => false;

        public IDashboardLayout DashboardView
        {
            get => dashboardView;
            private set => SetProperty(ref dashboardView, value);
        }
    }
}
