namespace WelmeBex.Mvvm.ViewModels.Performance;

using WelmeBex.AppCore;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Performance;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.WebServices.Http;

using ResStrings = Resources.Strings;



public partial class DeltaSpeedViewModel
	: PerformanceTimerViewModel
{
	private readonly ScanTool scanTool;
	private readonly IPIDMonitor pidMonitor;
	private readonly Preferences preferences;
	private readonly IVehicleManagementService vehicleManagementService;
	private readonly IDialogService dialogService;
	private readonly IErrorService errorService;
	private readonly IMainThreadService mainThreadService;
	private DeltaSpeedTimer? deltaSpeedTimer;
	private double fastestTime;
	private string? lastResult;
	private string? fastestResult;

	internal event EventHandler? SpeedThresholdsChanged;



	public string LastResult
	{
		set => this.TrySetProperty( storage: ref this.lastResult, value );
	}

	public string FastestResult
	{
		set => this.TrySetProperty( storage: ref this.fastestResult, value );
	}

	private PerformanceTimerStatus TimerStatus
		=> this.PerformanceTimer?.Status ?? PerformanceTimerStatus.Unavailable;

	/// <summary>
	/// Speeds can be edited while no timer exists or the timer is not ready.
	/// </summary>
	private bool CanEditSpeeds
		=> !(this.deltaSpeedTimer?.IsReady
				?? false);

	private bool CanStartNewRun
		=> this.deltaSpeedTimer is not null;



	public override void SetActive()
	{
		try
		{
			// Monitoring is acquired before base activation, so a failure skips activation and the
			// result loading.
			this.scanTool.AcquirePrimaryMonitoring( this.pidMonitor, this.preferences );

			base.SetActive();
			this.beginLoadLastAndFastestTimes();
		}
		catch( Exception ex )
		{
			this.errorService.HandleError(
					context: new ErrorHandlerContext(
							exception: ex,
							message: ResStrings.Errors.AcquirePrimaryMonitor_str ) );
		}
	}

	public override void SetNotActive()
	{
		try
		{
			this.scanTool.ReleasePrimaryMonitoring( this.pidMonitor );

			base.SetNotActive();
		}
		catch( Exception ex )
		{
			this.errorService.HandleError(
					context: new ErrorHandlerContext(
							exception: ex,
							message: ResStrings.Errors.ReleasePrimaryMonitor_str ) );
		}
	}



	protected override void OnTimerStatusChanged( PerformanceTimerStatus newStatus )
	{
		base.OnTimerStatusChanged( newStatus );

		switch( newStatus )
		{
		case PerformanceTimerStatus.Unavailable:
			// MaxValue means no run yet, so the first completed run always counts as faster.
			this.fastestTime = double.MaxValue;
			this.LastResult = ResStrings.Generic.NoResult_str;
			this.FastestResult = ResStrings.Generic.NoResult_str;
			break;

		case PerformanceTimerStatus.Ready:
			// Acquiring again covers the case where activation could not acquire monitoring.
			this.scanTool.AcquirePrimaryMonitoring( this.pidMonitor, this.preferences ); // Re-try acquire primary monitoring

			// Each Ready status builds a fresh timer bound to the current monitor and hooks its
			// events.
			this.deltaSpeedTimer = new DeltaSpeedTimer( this.pidMonitor );
			this.deltaSpeedTimer.TimerUpdated += this.DeltaSpeedTimer_TimerUpdated;
			this.deltaSpeedTimer.RunCompleted += this.DeltaSpeedTimer_RunCompleted;
			this.deltaSpeedTimer.SpeedThresholdReached += this.DeltaSpeedTimer_SpeedThresholdReached;
			break;

		case PerformanceTimerStatus.RunInProgress:
			this.scanTool.AcquirePrimaryMonitoring( this.pidMonitor, this.preferences ); // Re-try acquire primary monitoring
			break;

		default:
			break;
		}
	}



	[RelayCommand( CanExecute = nameof( CanStartNewRun ) )]
	private void Start()
	{
		// One command toggles: it aborts a running timer, otherwise it starts a new run.
		if( this.deltaSpeedTimer?.IsRunning ?? false )
			this.deltaSpeedTimer.Abort();
		else
		{
			this.LastResult = ResStrings.Generic.Testing_str;
			this.deltaSpeedTimer?.Start();
		}
	}

	private void beginLoadLastAndFastestTimes()
	{
		var boundVehicle = this.vehicleManagementService.BoundVehicle;

		if( boundVehicle is null )
			return;

		var defaultString = ResStrings.Generic.NoResult_str;

		// Stored last and fastest values are formatted through the vehicle's test sections. A null
		// result shows the no-result text.
		this.LastResult = boundVehicle.GetTestSections().UpdateDeltaSpeed( boundVehicle.LastDeltaSpeed ).ResultString ?? defaultString;
		this.FastestResult = boundVehicle.GetTestSections().UpdateDeltaSpeed( boundVehicle.FastestDeltaSpeed ).ResultString ?? defaultString;
	}



	private void DeltaSpeedTimer_TimerUpdated( object? sender, ElapsedTimeEventArgs e )
	{
		this.CurrentValue = e.CurrentTime;
	}

	/// <summary>
	/// async void event handler, so every exception is caught here. Otherwise it would escape to
	/// the synchronization context.
	/// </summary>
	private async void DeltaSpeedTimer_RunCompleted( object? sender, RunCompletedEventArgs e )
	{
		try
		{
			if( !e.RunWasSuccessful )
			{
				// A non-null abortion exception means an error; otherwise the user aborted. Any
				// error text goes on a new line.
				this.LastResult = e.AbortionException is not null
						? ResStrings.Errors.AbortedWithError_str
						: ResStrings.Errors.AbortedByUser_str;

				var errorString = e.RunAbortedErrorString;
				if( !string.IsNullOrEmpty( errorString ) ) // Append error string (if any) to base message
					this.LastResult = string.Create(System.Globalization.CultureInfo.CurrentCulture, $"{this.lastResult}\n{errorString}");

				return;
			}

			var vehicle = this.vehicleManagementService.BoundVehicle;
			if( vehicle is null )
			{
				this.dialogService.ShowMessage(
						parameters: new MessageParameters(
								message: ResStrings.Errors.NoBoundVehicle_str,
								title: ResStrings.Generic.TestFailed_str ) );

				return;
			}

			// Result properties are set on the main thread because they are bound to the UI.
			await this.mainThreadService.InvokeOnMainThreadAsync(
					method: new Action( () =>
							{
								this.fastestTime = 0.0;
								this.LastResult = $"{(e.CalculatedRun?.Formatted ?? double.NaN):#,0.#} {vehicle.UnitsCalculations}";
								this.FastestResult = $"{(e.CalculatedRun?.Formatted ?? 0.0):#,0.#} {vehicle.UnitsCalculations}";
							} ) );
		}
		catch( Exception ex )
		{
			this.errorService.HandleError(
					context: new ErrorHandlerContext(
							exception: ex,
							message: ResStrings.Errors.UpdateAfterRun_str ) );
		}
	}

	private void DeltaSpeedTimer_SpeedThresholdReached( object? sender, ThresholdReachedEventArgs e )
	{
		// Ignores thresholds when no run is active or before 1.0 elapsed, so a reading at start
		// cannot end the run at once.
		if( !this.deltaSpeedTimer!.IsRunning
				|| e.CurrentTime < 1.0 ) // Ensure really started
			return;

		this.deltaSpeedTimer.End( e.CurrentTime );
	}



	[RelayCommand]
	private async Task EditAsync()
	{
		var vehicleInbound = this.vehicleManagementService.BoundVehicle;
		if( vehicleInbound is null )
		{
			this.dialogService.ShowMessage( parameters: new MessageParameters( message: ResStrings.Errors.NoBoundVehicle_str ) );
			return;
		}

		// Loading base information is limited to 2 minutes. A cancel shows as a timeout message.
		var cancellationTokenSource = new CancellationTokenSource();
		cancellationTokenSource.CancelAfter( TimeSpan.FromMinutes( minutes: 2 ) );

		var baseVehicle = await this.vehicleManagementService.GetBaseInformationForUpdateAsync(
				vehicleId: vehicleInbound.Id,
				userCancellationToken: cancellationTokenSource.Token );
		if( baseVehicle is null )
		{
			// A null result with a cancellation as the last exception means the time limit ran
			// out. Anything else is shown as vehicle not found.
			var message = this.vehicleManagementService.LastException is OperationCanceledException
					? ResStrings.Errors.OperationTimedOut_str
					: ResStrings.Errors.VehicleNotFound_str;
			this.dialogService.ShowMessage( parameters: new MessageParameters( message: message ) );
			return;
		}

		var testSections = baseVehicle.TestingSectionBuilder.Build();
		var viewModel = new TestContainerViewModel( testSections, vehicleManagementService: this.vehicleManagementService, errorService: this.errorService );

		var dialogOptions = new MessageSimpleViewOptions
		{
			ShowCancelButton = false,
			AutoCloseableTimeSeconds = 3
		};

		// A new handler is added on every edit and never removed. Raising the event commits
		// through every dialog view model opened so far.
		this.SpeedThresholdsChanged += async (sender, e) =>
		{
			var modificationSuccessful = await viewModel.CommitVehicleSpeedTestChanges( baseVehicle );
			if( modificationSuccessful )
			{
				// Only after a successful commit does the running timer reload its thresholds.
				this.deltaSpeedTimer?.UpdateSpeedThresholds();
				this.dialogService.ShowMessage( parameters: new MessageParameters( message: ResStrings.Generic.UpdatedSuccessfully_str ) );
			}
			else
				this.dialogService.ShowMessage( options: dialogOptions, parameters: new MessageParameters(
						message: ResStrings.Errors.UpdateFailedVehicleNotFound_str ) );
		};

		// Modal, so the edit command finishes only when the dialog closes.
		await this.dialogService.ShowViewAsync( viewModel, isModal: true );
	}
}
