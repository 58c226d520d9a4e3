using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.Core.Logging;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.AppCore.Services;


namespace WelmeBex.AppCore.Alerts;

public partial class AlertMonitor : IReadPIDs, IAlertMonitor
{
   private readonly IPIDMonitor pidMonitor;
   private readonly ScanTool scanTool;
   private readonly IVehicleManagementService vehicleManagementService;
   private readonly IAlertNotifier alertNotifier;
   private readonly IFilePathService filePathService;
   private readonly IMessageLogService messageLogService;
   private readonly LockableQueue<AlertState> alertQueue = [ ];
   private Task? alertDispatcherTask = null;

   public AlertConfiguration Configuration { get; }
   private readonly AlertConfiguration initialConfiguration;
   private bool mustReloadConfiguration = false;
   public bool IsMonitoring { get; private set; } = false;

    public event EventHandler? RequiredPIDsChanged;

   public AlertMonitor( IPIDMonitor pidMonitor, ScanTool scanTool,
      IVehicleManagementService vehicleManagementService, IAlertNotifier alertNotifier,
      IFilePathService filePathService, IMessageLogService messageLogService, IMessenger messenger )
   {
      this.pidMonitor = pidMonitor;
      this.scanTool = scanTool;
      this.vehicleManagementService = vehicleManagementService;
      this.alertNotifier = alertNotifier;
      this.filePathService = filePathService;
      this.messageLogService = messageLogService;

      Configuration =  new AlertConfiguration();
      initialConfiguration = new AlertConfiguration();

      // Load it here
      _ = LoadConfigurationAsync();

      pidMonitor.NewPIDResponseArrived += PidMonitorOnNewPIDResponseArrived;
      pidMonitor.SessionStateChanged += PidMonitorOnSessionStateChanged;
      scanTool.BeforeConnecting += ScanToolOnBeforeConnecting;
      vehicleManagementService.NewEnhancedDiagnosticLoaded += VehicleManagementServiceOnNewEnhancedDiagnosticLoaded;

      Configuration.ConfigurationChanged += OnAlertConfigurationChanged;
      messenger.Register<SettingsImportedMessage>( this,
         SettingsImportedMessageHandler );
    }

   /// <summary>
   /// Moves one queued state out under the queue lock and sends it; the states queued after it are
   /// left to the background dispatcher task.
   /// </summary>
   private void HandleNewAlertsAvailable()
   {
      // Single thread access is guaranteed because accesses to the queue happen inside the monitoring loop,
      // serially
      bool started;
      AlertState alertState;
      lock( alertQueue )
      {
         started = alertDispatcherTask is { IsCompleted: false };
         if( !alertQueue.TryDequeue( out var dequeuedAlertState ) )
            return;

         alertState = dequeuedAlertState;
         DispatchAlertNow( alertState );
      }

      // Here, only the states queued after it remain

      if( !started )
      {
         // A call while no dispatcher runs starts one. It empties the queue and then ends.
         alertDispatcherTask = Task.Run( async () =>
         {
            while( alertQueue.TryDequeue( out var dequeuedAlertState ) )
            {
               DispatchAlertNow( dequeuedAlertState );
            }
         } );
      }
   }

   /// <summary>
   /// async void, so no caller sees an exception from the notifier: it is logged here. Completion
   /// is marked and logged only after the notifier's task finishes.
   /// </summary>
   private async void DispatchAlertNow( AlertState alertState )
   {
      // Single thread access is guaranteed because accesses to the queue happen inside the monitoring
      // loop, serially

      var type = alertState.IsActive ? "Activated" : "Deactivated";

      AlertActionSettings actionSettings;
      // Since the AlertConfiguration can be changed while we're processing an alert, we may get stale
      // settings data, but it's fine - we'll get the latest that was successfully captured (created)
      lock( this )
      {
         actionSettings = alertState.Alert.ActionSettings;
      }

      try
      {
         await alertNotifier.NotifyAlertChangedAsync( alertState, actionSettings );
      }
      catch( Exception e )
      {
         messageLogService.Error( e, this );
         return;
      }

      alertState.SetNotificationCompleted();

      messageLogService.Post( LogLevel.INFO, "Alert", $"Notified Alert Changed - {type}: {alertState.Alert.Name}" );
   }

   /// <summary>
   /// Works on every PID response, but only while monitoring. It records only alerts whose active
   /// state flips, so a reading that stays above the threshold is reported once, not on every
   /// sample.
   /// </summary>
   private void PidMonitorOnNewPIDResponseArrived( object? sender, PIDResponseEventArgs e )
   {
      List<Alert>? activeAlerts = null;
      lock( this )
      {
         if( !IsMonitoring )
            return;

         AlertConfiguration config = Configuration;
         if( config is not null && config.Alerts is not null && config.Alerts.Count > 0 )
         {
            // Iterates over a copy, so the loop does not walk the configuration's own array.
            List<Alert> allAlerts = config.Alerts.Select( x => x ).ToList();

            foreach( var alert in allAlerts )
            {
               PIDAlert? pidAlert = alert as PIDAlert;
               if( pidAlert is null || !pidAlert.IsEnabled )
                  continue;

               if( e.PIDResponse is not PIDResponse pidResponse || pidResponse.PID != pidAlert.LoggableItem.PID )
                  continue;

               double evaluateResponse = pidResponse.Value;
               // GreaterThan and LessThan include the threshold itself. Example: threshold 100 and
               // reading 100 is active for both.
               bool isActive = pidAlert.ThresholdComparison switch
               {
                  AlertThresholdComparison.GreaterThan => evaluateResponse >= pidAlert.Threshold,
                  AlertThresholdComparison.LessThan => evaluateResponse <= pidAlert.Threshold,
                  AlertThresholdComparison.EqualTo => Math.Abs( evaluateResponse - pidAlert.Threshold ) <  0.0000001d,
                  AlertThresholdComparison.NotEqualTo => Math.Abs( evaluateResponse - pidAlert.Threshold ) >  0.0000001d,
                  _ => false
               };

               if( pidAlert.IsActive != isActive )
               {
                  pidAlert.IsActive = isActive;

                  if( activeAlerts is null )
                     activeAlerts = new List<Alert>();

                  activeAlerts.Add( pidAlert );
               }
            }
         }
      }

      if( activeAlerts is not null )
      {
         // States are built and queued outside the monitor lock. Only the queue lock is held here.
         lock( alertQueue )
         {
            foreach( var activeAlert in activeAlerts )
            {
               // The message value is taken from e.Nrc.DisplayValue as it is at the moment of the
               // event.
               var alertState = new AlertState( activeAlert, activeAlert.IsActive, ((PIDResponse)e.PIDResponse).Value.ToString() );
               alertQueue.Enqueue( alertState );
         }
         }

         HandleNewAlertsAvailable();
      }
   }

    private void ScanToolOnBeforeConnecting( object? sender, BeforeConnectingEventArgs e )
    {
      lock( this )
         Configuration.ResetAllAlerts();
    }

   /// <summary>
   /// Alerts are watched while the PID monitor polls the vehicle, their PIDs polled with the others.
   /// </summary>
   private void PidMonitorOnSessionStateChanged( object? sender, EventArgs e )
   {
      bool start;
      lock( this )
      {
         start = pidMonitor.IsSessionValid && !IsMonitoring;
         IsMonitoring = pidMonitor.IsSessionValid;
      }

      if( start )
         _ = pidMonitor.StartAsync( PollingMode.None, this );
   }

   private string ConfigurationFilePath => Path.Combine( filePathService.UserDataPath, "Alerts.xml" );

   public Task<bool> LoadConfigurationAsync() => Task.Run( () =>
   {
      lock( this )
      {
         mustReloadConfiguration = false;
         return Configuration.Load( ConfigurationFilePath );
      }
   } );

   Task IAlertMonitor.LoadConfigurationAsync() => LoadConfigurationAsync();

   /// <summary>
   /// Saves the configuration, and has the PIDs of the alerts enabled now polled.
   /// </summary>
   public async Task SaveConfigurationAsync()
   {
      await Task.Run( () => Configuration.Save( ConfigurationFilePath ) );
      RequiredPIDsChanged?.Invoke( this, EventArgs.Empty );
   }

   public Task SimulateActiveAlertAsync() => SimulateAlertAsync( true );

   public Task SimulateInactiveAlertAsync() => SimulateAlertAsync( false );

   /// <summary>
   /// Notifies the first alert's change to the given state, as if its PID's value had crossed the threshold.
   /// </summary>
   private async Task SimulateAlertAsync( bool isActive )
   {
      PIDAlert? alert = Configuration.PIDAlerts.FirstOrDefault();
      if( alert is null )
         return;

      alert.IsActive = isActive;
      var alertState = new AlertState( alert, isActive, alert.Threshold.ToString() );
      await alertNotifier.NotifyAlertChangedAsync( alertState, alert.ActionSettings );
      alertState.SetNotificationCompleted();
   }

   /// <summary>
   /// Reloads only when monitoring is on. RequiredPIDsChanged is raised only if the load reports
   /// success.
   /// </summary>
   private async void VehicleManagementServiceOnNewEnhancedDiagnosticLoaded( object? sender, EventArgs e )
   {
      bool shouldStart = false;
      lock( this )
      {
         if( IsMonitoring )
         {
            mustReloadConfiguration = true;
            shouldStart = true;
         }

      }

      if( shouldStart )
      {
         if( await LoadConfigurationAsync().ConfigureAwait( false ) )
         {
            RequiredPIDsChanged?.Invoke( this, EventArgs.Empty );
         }
      }
   }

    private void OnAlertConfigurationChanged(object? sender, EventArgs e)
    {
        RequiredPIDsChanged?.Invoke( this, EventArgs.Empty );
    }

    private async void SettingsImportedMessageHandler( object recipient, SettingsImportedMessage message )
    {
      // A backup import always reloads, whether monitoring or not, and raises no
      // RequiredPIDsChanged. Other imports reload only while monitoring.
      if( message.Value == SettingsImportedType.SettingsBackup )
      {
         await LoadConfigurationAsync();

         return;
      }

      bool mustUpdateConfiguration = false;
      lock( this )
      {
        if (IsMonitoring)
        {
            mustReloadConfiguration = true;
            mustUpdateConfiguration = true;
        }
      }

      if( mustUpdateConfiguration )
      {
        if (await LoadConfigurationAsync())
        {
            RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    public PID[] RequiredPIDs => Configuration.RequiredPIDs;
}
