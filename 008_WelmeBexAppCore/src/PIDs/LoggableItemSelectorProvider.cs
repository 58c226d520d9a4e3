using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Interfaces;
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
    /// Builds the selectors of the items that can be logged and shown.
    /// </summary>
    public static class LoggableItemSelectorProvider
    {
        /// <summary>
        /// The item of each PID, the same in every selector, as the rows chosen in one are found in the next.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<PID, LoggableItem> items = new();

        /// <summary>
        /// The selectors' item of the PID.
        /// </summary>
        public static LoggableItem ItemOf(PID pid) => items.GetOrAdd(pid, pid => new LoggableItem(pid));

        /// <summary>
        /// A selector of the SAE PIDs that the vehicle supports, of the user-defined PIDs and of the GPS PIDs, those that
        /// <paramref name="isItemSelected"/> picks selected.
        /// </summary>
        public static LoggableItemSelector Create(bool isSingleSelection, IPIDProvider pidProvider, UnitSystem unitSystem, Func<LoggableItem, bool> isItemSelected)
        {
            List<LoggableItemOption> Options(IEnumerable<PID> pids) =>
                [.. pids.Select(pid => new LoggableItemOption(ItemOf(pid), pid.Converter?.UnitNames(unitSystem)[0] ?? string.Empty))];
            var options = Options(pidProvider.GetNumericSAEPIDs());
            var userOptions = Options(UserPIDManager.UserDefinedPIDs.OfType<AdvancedUserPID>());
            var category = new SupportedByVehicleLoggableItemCategory("SAE PIDs", isSingleSelection, [.. options.Select(option => option.Item.PID)], true) { Items = options };
            // A user PID is read by its own request, so it counts as supported by the vehicle.
            var userCategory = new SupportedByVehicleLoggableItemCategory("User-Defined PIDs", isSingleSelection, [], true) { Items = userOptions };
            // The device's location, which the app reads itself.
            var gpsOptions = Options([PID.GPSLatitude, PID.GPSLongitude]);
            var gpsCategory = new SupportedByVehicleLoggableItemCategory("GPS", isSingleSelection, [], true) { Items = gpsOptions };
            var selector = new LoggableItemSelector(isSingleSelection, [category, userCategory, gpsCategory]);
            foreach (var option in options.Concat(userOptions).Concat(gpsOptions).Where(option => isItemSelected(option.Item)))
            {
                option.IsSelected = true;
            }

            return selector;
        }
    }
}
