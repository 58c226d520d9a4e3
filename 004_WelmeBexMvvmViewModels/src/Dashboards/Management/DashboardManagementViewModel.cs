/*
 * Runs the dashboard management page for the active vehicle: it lists that vehicle's dashboards as
 * rows, each with a built page layout, and offers commands to add, delete, and copy or unlink
 * them. OnPageAppearingAsync rebuilds the rows and sets the active vehicle that the commands use,
 * so it must run first. Every change to the row list recomputes whether another dashboard may be
 * added. Loading and deleting renumber page indices so each row's PageIndex equals its list
 * position, which copy-or-unlink relies on.
 */
using System.Collections.Specialized;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Management;

public partial class DashboardManagementViewModel : ObservableViewModel, ILifecycleResponder
{
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly IDashboardService dashboardService;
    private readonly IDialogService dialogService;
    private readonly INavigationService navigationService;
    private readonly IErrorService errorService;
    /// <summary>
    /// Set on each page appearance; null! only defers the assignment, so a command run before that
    /// would see null.
    /// </summary>
    private Vehicle activeVehicle = null!;
    private bool changesMade;
    private string vehicleName = string.Empty;
    private bool isLoading;
    private readonly ObservableRangeCollection<DashboardManagementRow> dashboardRows;
    private bool canAddNewDashboard;
    private AsyncRelayCommand<DashboardManagementRow>? deleteDashboardCommand;
    private AsyncRelayCommand<DashboardManagementRow>? copyOrUnlinkDashboardCommand;
    private AsyncRelayCommand? addNewDashboardCommand;

    public DashboardManagementViewModel(
        IVehicleManagementService vehicleManagementService,
        IDashboardService dashboardService,
        IDialogService dialogService,
        INavigationService navigationService,
        IErrorService errorService)
    {
        this.errorService = errorService;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.dashboardService = dashboardService;
        this.vehicleManagementService = vehicleManagementService;
        this.dashboardRows = [];

        // Subscribing here keeps CanAddNewDashboard current through Clear, Add, Remove and index
        // replacement alike.
        this.dashboardRows.CollectionChanged += this.DashboardRows_CollectionChanged;
    }

    public string VehicleName
    {
        get => this.vehicleName;
        private set => this.SetField(ref this.vehicleName, value);
    }

    public bool IsLoading
    {
        get => this.isLoading;
        private set => this.SetField(ref this.isLoading, value);
    }

    public ObservableRangeCollection<DashboardManagementRow> DashboardRows => this.dashboardRows;

    private bool CanAddNewDashboard
    {
        get => this.canAddNewDashboard;
        set => this.SetField(ref this.canAddNewDashboard, value);
    }

    private void reIndexDashboardPages()
    {
        // Assign a page index to each row, so they appear in the correct order
        for (var i = 0; i < this.dashboardRows.Count; i++)
        {
            // Rows already at the right index are skipped so only moved rows are persisted; e.g.
            // deleting the middle of three rows calls UpdatePageIndex once, for the row moving
            // from 2 to 1.
            if (this.dashboardRows[i].DashboardInformation.PageIndex == i)
            {
                continue;
            }

            this.dashboardRows[i].DashboardInformation.PageIndex = i;
            this.dashboardService.UpdatePageIndex(this.dashboardRows[i].DashboardInformation);
        }
    }

    private void addNewDashboardRow(DashboardInformation dashboardInformation)
    {
        // The page layout is built at once, so each row holds a live view until TearDown.
        var newRow = new DashboardManagementRow(dashboardInformation, this.dashboardService.BuildDashboardPage(dashboardInformation));
        this.dashboardRows.Add(newRow);
    }

    private void deflateAllDashboards()
    {
        foreach (var x in this.dashboardRows)
        {
            x.TearDown();
        }
    }

    private void DashboardRows_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // At most 20 dashboards: with 20 rows the add command is disabled, and with 19 it is
        // enabled.
        this.CanAddNewDashboard = this.dashboardRows.Count < 20;

        // Raises CanExecuteChanged so bound controls pick up the new limit; reading the property
        // also creates the command if needed.
        this.AddNewDashboardCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// True once a dashboard was added, deleted, copied or unlinked, so the dashboards shown are
    /// reloaded.
    /// </summary>
    public bool ChangesMade => this.changesMade;

    /// <summary>
    /// Lists the active vehicle's dashboards, each row at its page index.
    /// </summary>
    public Task OnPageAppearingAsync()
    {
        this.IsLoading = true;
        this.activeVehicle = this.vehicleManagementService.ActiveVehicle;
        this.VehicleName = this.activeVehicle.Name;
        // Layouts are disposed before Clear, since nothing reaches them once the rows are gone.
        this.deflateAllDashboards();
        this.dashboardRows.Clear();
        foreach (var dashboardInformation in this.dashboardService.Manager.GetDashboardsForVehicle(this.activeVehicle))
        {
            // Rows loaded here carry the vehicle's Id, while the add command creates dashboards
            // with its WelmeBexVehicleId.
            dashboardInformation.VehicleId = this.activeVehicle.Id;
            this.addNewDashboardRow(dashboardInformation);
        }

        // Closes gaps in stored indices, e.g. stored 0, 2, 5 become 0, 1, 2 with two updates.
        this.reIndexDashboardPages();
        this.FinishLoading();
        return Task.CompletedTask;
    }

    public Task OnPageDisappearingAsync()
    {
        this.deflateAllDashboards();
        return Task.CompletedTask;
    }

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;

    private bool DeviceIsOnline() => System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();

    /// <summary>
    /// Ends loading with the last row in view.
    /// </summary>
    private void FinishLoading()
    {
        this.IsLoading = false;
        // With no rows, the index passed is -1.
        this.OnScrollRowIntoView(this.dashboardRows.Count - 1);
    }

    public event EventHandler<ScrollRowIntoViewEventArgs>? ScrollRowIntoView;

    private void OnScrollRowIntoView(int rowIndex)
    {
        this.ScrollRowIntoView?.Invoke(this, new(rowIndex));
    }

    public IAsyncRelayCommand<DashboardManagementRow> DeleteDashboardCommand => this.deleteDashboardCommand ??= new AsyncRelayCommand<DashboardManagementRow>(async (row) => 
	{
		var dashboardInfo = row!.DashboardInformation;

		// The stored dashboard is deleted before the row leaves the list, so if the service call
		// throws, the row stays.
		await this.dashboardService.DeleteDashboard(dashboardInfo);

		this.dashboardRows.Remove(row!);

		// Teardown follows removal, then the remaining rows are renumbered to close the gap.
		row.TearDown();

		this.reIndexDashboardPages();

		this.changesMade = true;
	});

	public IAsyncRelayCommand<DashboardManagementRow> CopyOrUnlinkDashboardCommand => this.copyOrUnlinkDashboardCommand ??= new AsyncRelayCommand<DashboardManagementRow>(async (row) => 
	{
		var dashboardInfo = row!.DashboardInformation;

		// For a vehicle the user owns, EditPendingForVehicle is awaited, and for any other vehicle
		// AddDashboardForVehicle; the add command branches the same way.
		if (this.vehicleManagementService.DoesUserOwnVehicle(activeVehicle))
		{
			await this.dashboardService.EditPendingForVehicle(this.activeVehicle);
		}
		else
		{
			await this.dashboardService.AddDashboardForVehicle(this.activeVehicle);
		}

		// The dashboard now at the same page index is fetched and replaces the old row in place,
		// which works because PageIndex equals list position.
		var dashboardInformation = await this.dashboardService.GetDashboard(this.activeVehicle, dashboardInfo.PageIndex);

		var oldRow = this.dashboardRows[dashboardInfo.PageIndex];
		row = new(dashboardInformation, this.dashboardService.BuildDashboardPage(dashboardInformation));

		this.dashboardRows[dashboardInfo.PageIndex] = row;
		// The old row's layout is disposed only after its replacement is in the list; then the
		// original dashboard is deleted.
		oldRow.TearDown();

		await this.dashboardService.DeleteDashboard(dashboardInfo);

		this.changesMade = true;
	});

	public IAsyncRelayCommand AddNewDashboardCommand => this.addNewDashboardCommand ??= new AsyncRelayCommand(async () => 
	{
		// Offline with an owned vehicle, the command returns before any dialog and without
		// FinishLoading.
		if (!this.DeviceIsOnline() && this.vehicleManagementService.DoesUserOwnVehicle(this.activeVehicle))
		{
			return;
		}

		// Choices map to results: OK clones the last dashboard, Retry uses a template and No adds
		// a blank one, while cancelling gives Cancelled.
		var dialogResponse = await this.dialogService.ActionSheet(
									Language.Dashboard_AddNew_Dialog_Title,
									Language.Dashboard_AddNew_Dialog_Description,
									[
										new("Clone Current", OperationResult.OK),
										new(Language.Dashboard_AddNew_Dialog_UseTemplate, OperationResult.Retry),
										new(Language.Dashboard_AddNew_Dialog_BlankDashboard, OperationResult.No),
									]);

		if (dialogResponse == OperationResult.Cancelled)
		{
			return;
		}

		if (this.vehicleManagementService.DoesUserOwnVehicle(this.activeVehicle))
		{
			await this.dashboardService.EditPendingForVehicle(this.activeVehicle);
		}
		else
		{
			await this.dashboardService.AddDashboardForVehicle(this.activeVehicle);
		}

		// The new dashboard takes the next free index, e.g. with 3 rows it gets index 3 and is
		// appended last.
		var pageIndex = this.dashboardRows.Count;

		switch (dialogResponse)
		{
			case OperationResult.OK:
				// Cloning copies the last row's user settings; with no existing row a blank
				// dashboard is added instead.
				if (this.dashboardRows.Count == 0)
				{
					goto case OperationResult.No;
				}

				var lastRowDashboardInfo = this.dashboardRows[^1].DashboardInformation;
				// The last row's user settings are read by its VehicleId and Number, then
				// retargeted to the active vehicle and the new page index before being saved under
				// a new DashboardInformation.
				var dashboardUserSettings = await this.dashboardService.GetDashboardUserSettings(lastRowDashboardInfo.VehicleId, lastRowDashboardInfo.Number);
				var newDashboardInfo = new DashboardInformation(this.activeVehicle.WelmeBexVehicleId, pageIndex, Language.Dashboard_TabName, 1, Guid.Empty);

				dashboardUserSettings.VehicleId = this.activeVehicle.WelmeBexVehicleId;
				dashboardUserSettings.DashboardNumber = pageIndex;
				await this.dashboardService.AddDashboardToLocalDatabase(dashboardUserSettings, newDashboardInfo, true);

				this.addNewDashboardRow(newDashboardInfo);
				this.changesMade = true;
				break;
			case OperationResult.No:
				// A blank dashboard is saved through the service, then added to the list as a row.
				await this.dashboardService.AddDashboardAsync(this.activeVehicle.WelmeBexVehicleId, pageIndex);
				// Picks the last manager entry with the new index; Last throws if none has it.
				var blankDashboardInformation = this.dashboardService.Manager.GetDashboardsForVehicle(this.activeVehicle).Last(dashboard => dashboard.PageIndex == pageIndex);
				blankDashboardInformation.VehicleId = this.activeVehicle.Id;
				this.addNewDashboardRow(blankDashboardInformation);
				this.changesMade = true;
				break;
			case OperationResult.Retry:
				// Returns null when no template is taken, and then nothing is added and
				// ChangesMade stays as it was.
				var newDashboardInformation = await this.navigationService.GetDashboardFromTemplate(this.activeVehicle.WelmeBexVehicleId, pageIndex);

				if (newDashboardInformation is not null)
				{
					this.addNewDashboardRow(await this.dashboardService.AddRemoteDashboardToLocalDatabase(newDashboardInformation, 1, true));
					this.changesMade = true;
				}

				break;
			default:
				break;
		}

		// Scrolls the list to its last row, which is the new one when a dashboard was added.
		this.FinishLoading();
	}, () => this.CanAddNewDashboard);
}
