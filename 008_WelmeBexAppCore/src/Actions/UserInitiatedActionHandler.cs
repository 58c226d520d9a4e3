using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.OBD2;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Actions;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.TripManagement;

namespace WelmeBex.AppCore.Actions;

public partial class UserInitiatedActionHandler : IUserInitiatedActionHandler
{
   private readonly ScanTool scanTool;
   private readonly IVehicleManagementService vehicleManagementService;
   private readonly LoggingManager loggingManager;
   private readonly IDataLoggingManager dataLoggingManager;
   private readonly ISensorManagerService sensorManagerService;
   private readonly ITripManager tripManager;
   private readonly DiagnosticReportSequencer diagnosticReportSequencer;
   private readonly IDialogService dialogService;

   public UserInitiatedActionHandler( ScanTool scanTool, IVehicleManagementService vehicleManagementService,
      LoggingManager loggingManager, IDataLoggingManager dataLoggingManager, ISensorManagerService sensorManagerService, 
      ITripManager tripManager, DiagnosticReportSequencer diagnosticReportSequencer, IDialogService dialogService)
   {
      this.scanTool = scanTool;
      this.vehicleManagementService = vehicleManagementService;
      this.loggingManager = loggingManager;
      this.dataLoggingManager = dataLoggingManager;
      this.sensorManagerService = sensorManagerService;
      this.tripManager = tripManager;
      this.diagnosticReportSequencer = diagnosticReportSequencer;
      this.dialogService = dialogService;

   }

   private bool IsCsvLoggingActive => IsValueLogging || IsSequenceLogging;

   private bool IsDataLoggingActive
   {
      get => dataLoggingManager.IsLogging;
   }


   /// <summary>
   /// Starts data logging. Only the PIDs-dialog cancel result and the cannot-create-file result are
   /// handled here; any other result gets no message.
   /// </summary>
   private async void HandleLogDataClicked()
   {
      // Check the logging status,
      // and if it is not logging, start creating files.
      LoggingManager.StartLoggingResult result = await dataLoggingManager.StartLoggingAsync(
         showPidsToLogDialog: true, showConnectingConfiguringScanToolDialog: true, throwOnError: false );
      switch( result )
      {
         case LoggingManager.StartLoggingResult.CanceledInPidsDialog:
            // No need to bring up an error dialog - user canceled himself.
            break;
         case LoggingManager.StartLoggingResult.CantCreateLogFile:
            // need to bring up an error dialog.
            await dialogService.DisplayOKAlert( "Create a data log file", "Can not create a data log file." );
            break;
      }

   }

   /// <summary>
   /// The finally block runs DiagnosticReportsClosed even when start-up throws or the user cancels.
   /// </summary>
   private async void HandleStartCsvLoggingClicked()
   {
      try
      {
         // Check the logging status and if it is not logging, start creating files.
         LoggingManager.StartLoggingResult result = await loggingManager.StartLoggingAsync(
            showPidsToLogDialog: true, showConnectingConfiguringScanToolDialog: true, throwOnError: false );
         switch( result )
         {
            case LoggingManager.StartLoggingResult.CanceledInPidsDialog:
               // No need to bring up an error dialog - user canceled himself.
               break;
            case LoggingManager.StartLoggingResult.CantCreateLogFile:
               // need to bring up an error dialog.
               await dialogService.DisplayOKAlert( "Create a log file", "Can not create a csv log file." );
               break;
         }
      }
      finally
      {
         DiagnosticReportsClosed();
      }
   }

   private void DiagnosticReportsClosed()
   {

   }
   private void HandleAddEventClicked()
   {
      tripManager.CreateEvent();
   }

   /// <summary>
   /// Selects a vehicle. When the scan tool is connected and unlocked, a failed car-screen load
   /// returns before anything is selected.
   /// </summary>
   public async Task HandleDynamicOptionAsync( Vehicle vehicle, bool throwOnError, Action? actionStarted = null )
   {
      var changeDisplayOptions = false;
      try
      {
         bool isScanToolConnected = scanTool.IsConnected;

         if( isScanToolConnected )
         {
            // When connected but not unlocked, the flag is set, but the configuration is only
            // loaded in the not-connected branch below. So nothing is loaded in this case.
            if( !EnhancedVersionUnlockHelper.IsUnlocked() )
            {
               changeDisplayOptions = true;
            }
            else if( !await vehicleManagementService.LoadVehicleCarScreenConfigurationAsync( vehicle, throwOnError ) )
               return;
         }
         else
            changeDisplayOptions = true;

         if( changeDisplayOptions )
         {
            // actionStarted is raised only when the flag is set. That happens when the scan tool
            // is not connected, or when it is connected but not unlocked.
            actionStarted?.Invoke();

            if( !isScanToolConnected )
            {
               // Sets the correct value for the alerts flag and the CarScreen configuration
               await vehicleManagementService.SetActiveVehicle( vehicle );
               // With throwOnError set, load errors go to the outer catch, which rethrows them.
               // Otherwise they are printed and the vehicle is still selected.
               if( throwOnError )
                  await vehicleManagementService.LoadConfigurationAsync( vehicle );
               else
               {
                  try
                  {
                     await vehicleManagementService.LoadConfigurationAsync( vehicle );
                  }
                  catch( Exception e )
                  {
                     System.Diagnostics.Debug.Print( e.ToString() );
                  }
               }
            }
         }

         // Show the user that he selected something.
         await vehicleManagementService.SetActiveVehicle( vehicle );
      }
      catch( Exception e )
      {
         if( throwOnError )
            throw;

         System.Diagnostics.Debug.Print( e.ToString() );
      }
   }
}
