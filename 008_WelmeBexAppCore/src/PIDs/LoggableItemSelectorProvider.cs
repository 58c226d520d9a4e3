using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Locations;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Sensors;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.PIDs
{
    /// <summary>
    /// An empty static class; it has no members.
    /// </summary>
    public static class LoggableItemSelectorProvider
    {
    }
}
