/*
 * Checks asynchronously whether a loggable item is supported, and supplies a PID provider.
 */
using WelmeBex.OBD2.Interfaces;
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.PIDs;

public interface ILoggableItemSupportService
{
   Task<bool> IsSupportedAsync( LoggableItem item );

   IPIDProvider GetPIDProvider();
}
