/*
 * Runs a timed test between two speeds for the active vehicle and keeps its last and fastest
 * results. While the view is active it holds primary monitoring of the scan tool for the PID
 * monitor. When the base timer reports Ready, it builds a DeltaSpeedTimer on that monitor, wires
 * up the timer's events and hands the timer to the base class. The Start command either starts a
 * run or aborts the one in progress, and reaching the speed threshold ends the run. A completed
 * run is stored on the vehicle, saved and shown, and EditAsync lets the user change the start and
 * finish speeds in a modal view.
 */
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
using CommunityToolkit.Mvvm.Input;

using ResStrings = Resources.AppResources;



/// <remarks>
/// Its fields are set before the base constructor reports the Ready status, which builds the timer.
/// </remarks>
public partial class DeltaSpeedViewModel( ScanTool scanTool, Preferences preferences, IPIDMonitor pidMonitor,
		IVehicleManagementService vehicleManagementService, IDialogService dialogService, IErrorService errorService,
		IMainThreadService mainThreadService )
	: PerformanceTimerViewModel( scanTool.UnitSystemProvider, errorService )
{
	private readonly ScanTool scanTool = scanTool;
	private readonly IPIDMonitor pidMonitor = pidMonitor;
	private readonly Preferences preferences = preferences;
	private readonly IVehicleManagementService vehicleManagementService = vehicleManagementService;
	private readonly IDialogService dialogService = dialogService;
	private readonly IErrorService errorService = errorService;
	private readonly IMainThreadService mainThreadService = mainThreadService;
	/// <summary>
	/// Created only when the base timer reports Ready; until then Start cannot execute and
	/// CanEditSpeeds is true.
	/// </summary>
	private DeltaSpeedTimer? deltaSpeedTimer;
	/// <summary>
	/// Set to double.MaxValue when the timer becomes unavailable and to 0.0 after a saved run.
	/// </summary>
	private double fastestTime;
	private string? lastResult;
	private string? fastestResult;

	/// <summary>
	/// Raised by EditAsync after the modal editor is saved; its handler commits the new speeds and
	/// refreshes the timer's thresholds.
	/// </summary>
	internal event EventHandler? SpeedThresholdsChanged;



	/// <summary>
	/// Shows a stored time, the testing text while a run is under way, or an abort message with any
	/// error detail on a second line.
	/// </summary>
	public string LastResult
	{
		get => this.lastResult;
		set => this.TrySetProperty( storage: ref this.lastResult, value );
	}

	public string FastestResult
	{
		get => this.fastestResult;
		set => this.TrySetProperty( storage: ref this.fastestResult, value );
	}

	/// <summary>
	/// The vehicle's test's start and finish speeds, in the unit system's speed unit.
	/// </summary>
	internal int StartSpeedInUnitSystem => this.InUnitSystem( this.SpeedTest.StartSpeedKph );

	internal int FinishSpeedInUnitSystem => this.InUnitSystem( this.SpeedTest.FinishSpeedKph );

	/// <summary>
	/// Formatted as start, a dash, finish, then the unit text; a 60 to 100 test reads "60-100"
	/// followed by SpeedUnits.
	/// </summary>
	public string SpeedRangeString => $"{this.StartSpeedInUnitSystem}-{this.FinishSpeedInUnitSystem} {this.SpeedUnits}";

	/// <summary>
	/// With no active vehicle the sections come from Vehicle.Empty, so the speeds still resolve.
	/// </summary>
	private DeltaSpeedTestSection SpeedTest => ( this.vehicleManagementService.ActiveVehicle ?? Vehicle.Empty ).GetTestSections().DeltaSpeed;

	/// <summary>
	/// Converts only when SpeedUnits equals the imperial unit string and keeps the kph value
	/// otherwise. Math.Round rounds half to even by default, so 62.5 becomes 62; if
	/// KilometersPerMile is 1.609344, 100 kph gives 62.14, shown as 62.
	/// </summary>
	private int InUnitSystem( double kph ) => (int)Math.Round( this.SpeedUnits == Resources.StringConstants.SpeedUnitStringImperial ? kph / UnitConverter.KilometersPerMile : kph );

	/// <summary>
	/// The speeds are shown in the unit system's unit again.
	/// </summary>
	internal void StaticData_SpeedMeasurementSystemChanged( object? sender, EventArgs e )
		=> this.OnPropertyChanged( nameof( this.SpeedRangeString ) );

	/// <summary>
	/// With no timer yet, the status reads as Unavailable.
	/// </summary>
	private PerformanceTimerStatus TimerStatus
		=> this.PerformanceTimer?.Status ?? PerformanceTimerStatus.Unavailable;

	/// <summary>
	/// True while there is no timer or the timer is not ready, so editing is locked only once a
	/// timer reports ready.
	/// </summary>
	private bool CanEditSpeeds
		=> !(this.deltaSpeedTimer?.IsReady
				?? false);

	/// <summary>
	/// The timer's state: waiting for the vehicle to stand still and pull away, measuring, complete.
	/// </summary>
	public DeltaSpeedStatus Status => this.TimerStatus switch
	{
		PerformanceTimerStatus.Unavailable => DeltaSpeedStatus.Unknown,
		PerformanceTimerStatus.Ready => DeltaSpeedStatus.Ready,
		PerformanceTimerStatus.Waiting => DeltaSpeedStatus.GettingSpeed,
		PerformanceTimerStatus.MeasuringPerformance => DeltaSpeedStatus.Measuring,
		PerformanceTimerStatus.PerformanceComplete => DeltaSpeedStatus.Complete,
		_ => DeltaSpeedStatus.Unknown
	};

	/// <summary>
	/// Enabled as soon as the timer exists, running or not, because the same command also aborts a
	/// run.
	/// </summary>
	private bool CanStartNewRun
		=> this.deltaSpeedTimer is not null;



	public override void SetActive()
	{
		try
		{
			// Monitoring is acquired before base.SetActive, and the stored results are loaded
			// after it; if acquiring throws, both steps are skipped and the error is shown.
			this.scanTool.AcquirePrimaryMonitoring( this.pidMonitor, this.preferences );

			base.SetActive();
			this.beginLoadLastAndFastestTimes();
		}
		catch( Exception ex )
		{
			this.errorService.ShowError( ex, ResStrings.Errors.AcquirePrimaryMonitor_str );
		}
	}

	public override void SetNotActive()
	{
		try
		{
			// Released first; if this throws, base.SetNotActive is skipped.
			this.scanTool.ReleasePrimaryMonitoring( this.pidMonitor );

			base.SetNotActive();
		}
		catch( Exception ex )
		{
			this.errorService.ShowError( ex, ResStrings.Errors.ReleasePrimaryMonitor_str );
		}
	}



	protected override void OnTimerStatusChanged( PerformanceTimerStatus newStatus )
	{
		base.OnTimerStatusChanged( newStatus );
		// Status is derived from the base timer's status, so it is raised on every change. Any
		// status not mapped there, RunInProgress among them, shows as Unknown.
		this.OnPropertyChanged( nameof( Status ) );

		switch( newStatus )
		{
		case PerformanceTimerStatus.Unavailable:
			this.fastestTime = double.MaxValue;
			this.LastResult = ResStrings.Generic.NoResult_str;
			this.FastestResult = ResStrings.Generic.NoResult_str;
			break;

		case PerformanceTimerStatus.Ready:
			this.scanTool.AcquirePrimaryMonitoring( this.pidMonitor, this.preferences ); // Re-try acquire primary monitoring

			// A new timer is built and its handlers attached on every Ready report.
			this.deltaSpeedTimer = new DeltaSpeedTimer( this.pidMonitor );
			this.deltaSpeedTimer.TimerUpdated += this.DeltaSpeedTimer_TimerUpdated;
			this.deltaSpeedTimer.RunCompleted += this.DeltaSpeedTimer_RunCompleted;
			this.deltaSpeedTimer.SpeedThresholdReached += this.DeltaSpeedTimer_SpeedThresholdReached;
			// The source is read each time the thresholds are updated, so the speeds of the
			// vehicle active at that moment are used.
			this.deltaSpeedTimer.SpeedThresholdsSource = () => this.SpeedTest;
			this.deltaSpeedTimer.UpdateSpeedThresholds();
			this.SetTimer( this.deltaSpeedTimer );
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
		// If a run is in progress, the command aborts it. Otherwise it shows the testing text and
		// starts a run.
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
		var boundVehicle = this.vehicleManagementService.ActiveVehicle;

		// With no active vehicle, the shown results stay as they are.
		if( boundVehicle is null )
			return;

		var defaultString = ResStrings.Generic.NoResult_str;

		// Each stored time goes through UpdateDeltaSpeed and its ResultString is shown; a null
		// string falls back to the no-result text.
		this.LastResult = boundVehicle.GetTestSections().UpdateDeltaSpeed( boundVehicle.LastDeltaSpeed ).ResultString ?? defaultString;
		this.FastestResult = boundVehicle.GetTestSections().UpdateDeltaSpeed( boundVehicle.FastestDeltaSpeed ).ResultString ?? defaultString;
	}



	private void DeltaSpeedTimer_TimerUpdated( object? sender, ElapsedTimeEventArgs e )
	{
		// Shows the running time, formatted with the base class's format string, on each timer
		// update.
		this.StatusText = string.Format( PerformanceTimeFormatString, e.CurrentTime );
	}

	private async void DeltaSpeedTimer_RunCompleted( object? sender, RunCompletedEventArgs e )
	{
		try
		{
			// A failed run only changes LastResult and nothing is saved. The error text is chosen
			// when an exception is attached, and the user-abort text otherwise.
			if( !e.RunWasSuccessful )
			{
				this.LastResult = e.AbortionException is not null
						? ResStrings.Errors.AbortedWithError_str
						: ResStrings.Errors.AbortedByUser_str;

				var errorString = e.RunAbortedErrorString;
				if( !string.IsNullOrEmpty( errorString ) ) // Append error string (if any) to base message
					this.LastResult = string.Create(System.Globalization.CultureInfo.CurrentCulture, $"{this.lastResult}\n{errorString}");

				return;
			}

			var vehicle = this.vehicleManagementService.ActiveVehicle;
			if( vehicle is null )
			{
				await this.dialogService.DisplayOKAlert( ResStrings.Generic.TestFailed_str, ResStrings.Errors.NoBoundVehicle_str );

				return;
			}

			// The run is kept with the vehicle: its last time, and its fastest when no run was faster.
			var fastest = vehicle.FastestDeltaSpeed;
			vehicle.LastDeltaSpeed = e.CalculatedRun?.Formatted;
			// A lifted comparison with a null operand is false, so a null new time keeps the old
			// fastest unless there was none. For example, fastest 5.2 and new 4.8 stores 4.8,
			// while new 5.6 keeps 5.2.
			vehicle.FastestDeltaSpeed = fastest is null || vehicle.LastDeltaSpeed < fastest ? vehicle.LastDeltaSpeed : fastest;
			// Saved before the display changes, so a failed save skips the update and shows the
			// update error.
			this.vehicleManagementService.SaveVehicles();

			// The updates run on the main thread. The format #,0.# keeps at most one decimal, so
			// 4.83 shows as "4.8 sec"; a null run shows the culture's NaN symbol and a null
			// fastest shows "0 sec".
			await this.mainThreadService.InvokeOnMainThreadAsync(
					action: new Action( () =>
							{
								this.fastestTime = 0.0;
								this.LastResult = $"{(e.CalculatedRun?.Formatted ?? double.NaN):#,0.#} sec";
								this.FastestResult = $"{(vehicle.FastestDeltaSpeed ?? 0.0):#,0.#} sec";
							} ) );
		}
		catch( Exception ex )
		{
			this.errorService.ShowError( ex, ResStrings.Errors.UpdateAfterRun_str );
		}
	}

	private void DeltaSpeedTimer_SpeedThresholdReached( object? sender, ThresholdReachedEventArgs e )
	{
		// The event is ignored when no run is going or its time is below 1.0, so a threshold seen
		// right at the start does not end the run.
		if( !this.deltaSpeedTimer!.IsRunning
				|| e.CurrentTime < 1.0 ) // Ensure really started
			return;

		// The run ends at the time carried by the event.
		this.deltaSpeedTimer.End( e.CurrentTime );
	}



	[RelayCommand]
	private async Task EditAsync()
	{
		var vehicleInbound = this.vehicleManagementService.ActiveVehicle;
		if( vehicleInbound is null )
		{
			await this.dialogService.DisplayToast( ResStrings.Errors.NoBoundVehicle_str );
			return;
		}

		// Fetching the editable vehicle is cancelled after two minutes.
		var cancellationTokenSource = new CancellationTokenSource();
		cancellationTokenSource.CancelAfter( TimeSpan.FromMinutes( minutes: 2 ) );

		var baseVehicle = await this.vehicleManagementService.GetBaseInformationForUpdateAsync(
				vehicleId: vehicleInbound.Id,
				userCancellationToken: cancellationTokenSource.Token );
		if( baseVehicle is null )
		{
			// A null result is explained from the service's LastException: cancellation means a
			// timeout, and anything else means the vehicle was not found.
			var message = this.vehicleManagementService.LastException is OperationCanceledException
					? ResStrings.Errors.OperationTimedOut_str
					: ResStrings.Errors.VehicleNotFound_str;
			await this.dialogService.DisplayToast( message );
			return;
		}

		var testSections = baseVehicle.TestingSectionBuilder.Build();
		// The editor works on sections built from the freshly fetched base vehicle, not on the
		// active vehicle.
		var viewModel = new TestContainerViewModel( testSections, vehicleManagementService: this.vehicleManagementService, errorService: this.errorService );

		// Commits the edited sections to the base vehicle and, on success, reloads the timer's
		// thresholds; either way a toast reports the outcome.
		this.SpeedThresholdsChanged += async (sender, e) =>
		{
			var modificationSuccessful = await viewModel.CommitVehicleSpeedTestChanges( baseVehicle );
			if( modificationSuccessful )
			{
				this.deltaSpeedTimer?.UpdateSpeedThresholds();
				await this.dialogService.DisplayToast( ResStrings.Generic.UpdatedSuccessfully_str );
			}
			else
				await this.dialogService.DisplayToast( ResStrings.Errors.UpdateFailedVehicleNotFound_str );
		};

		// Waits until the modal view closes.
		await this.dialogService.ShowViewAsync( viewModel, isModal: true );

		// Saved, the speeds are committed and shown.
		if( viewModel.IsSaved )
		{
			this.SpeedThresholdsChanged?.Invoke( this, EventArgs.Empty );
			this.OnPropertyChanged( nameof( this.SpeedRangeString ) );
		}
	}
}
