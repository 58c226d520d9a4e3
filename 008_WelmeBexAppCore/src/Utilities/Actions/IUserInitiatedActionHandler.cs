using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.Actions;

/// <summary>
/// Handles what the user starts by hand: selecting a vehicle, logging, trip events.
/// </summary>
public interface IUserInitiatedActionHandler
{
   /// <summary>
   /// Selects the vehicle, loading its configuration as the connection allows.
   /// </summary>
   Task HandleDynamicOptionAsync( Vehicle vehicle, bool throwOnError, Action? actionStarted = null );
}
