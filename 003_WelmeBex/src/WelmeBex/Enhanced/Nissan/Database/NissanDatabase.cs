/*
 * Reads the Nissan diagnostic tables through the base class's sqlConnection. A NissanVehicle is
 * first resolved from its make, model and option names to ids. Those ids pick Vehicle rows, and
 * VehicleModule links lead from those rows to modules. The DocumentId on such a link selects
 * parameters and trouble codes. Each lookup loads rows and then fills their [Ignore] display
 * fields with one extra query per row. The resolve outcome is cached on the vehicle object, so
 * GetModules resolves only on first use, and a failed resolve is not retried.
 */
namespace WelmeBex.Enhanced.Nissan.Database;

using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Nissan.Tables;
using SQLite;
using System.Diagnostics.CodeAnalysis;

internal partial class NissanDatabase : EnhancedDatabase {
    /// <summary>
    /// Read from KeyHolder and handed to OpenConnection each time a connection is opened.
    /// </summary>
    private static string Key => KeyHolder.Value;

    /// <summary>
    /// Parsed anew on each read; GetSoftwareVersion returns it.
    /// </summary>
    internal static Version SoftwareVersion => Version.Parse("1.29.0");

    internal NissanDatabase(string databasePath) : base(databasePath) { }

    /// <summary>
    /// Creates a NissanVehicle, the type ResolveVehicle and GetModules need for their cached ids
    /// and flags.
    /// </summary>
    internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new NissanVehicle(year, make, model, option);

    internal override Version GetSoftwareVersion() => SoftwareVersion;

    /// <summary>
    /// Every new connection uses the same Key; async is passed straight through to OpenConnection.
    /// </summary>
    internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);

    /// <summary>
    /// Looks up the make, model and option ids of the vehicle once; names compare without regard
    /// to case, and a vehicle without an option matches any option.
    /// </summary>
    internal bool ResolveVehicle(NissanVehicle vehicle) {
        // A vehicle is queried at most once: after a success or a failure the stored outcome is
        // returned without touching the database.
        if (vehicle.IsResolved || vehicle.ResolveFailed) {
            return vehicle.IsResolved;
        }

        // Names are upper-cased with the invariant culture and compared with upper-cased column
        // values, so names that differ only in letter case match.
        var make = vehicle.Make?.ToUpperInvariant();
        var model = vehicle.Model?.ToUpperInvariant();
        var option = vehicle.Option?.ToUpperInvariant();
        var makeRow = sqlConnection.Table<VehicleMake>().FirstOrDefault(m => m.Name.ToUpper() == make);
        var modelRow = sqlConnection.Table<VehicleModel>().FirstOrDefault(m => m.Name.ToUpper() == model);
        // A null or empty option skips the query and leaves the option id 0, which GetVehicleRows
        // reads as any option.
        var optionRow = string.IsNullOrEmpty(option) ? null : sqlConnection.Table<VehicleOption>().FirstOrDefault(o => o.Name.ToUpper() == option);
        // Any name with no matching row gives id 0, so an option name that is given but not found
        // also widens the match to all options.
        vehicle.ResolvedMakeId = makeRow?.Id ?? 0;
        vehicle.ResolvedModelId = modelRow?.Id ?? 0;
        vehicle.ResolvedOptionId = optionRow?.Id ?? 0;
        // Success means at least one Vehicle row has this year and these ids, e.g. year 2015, make
        // 3, model 7, option 0 succeeds if any 2015 row has make 3 and model 7.
        vehicle.IsResolved = GetVehicleRows(vehicle).Any();
        // Set on failure so later calls return false at once instead of querying again.
        vehicle.ResolveFailed = !vehicle.IsResolved;
        return vehicle.IsResolved;
    }

    private List<Vehicle> GetVehicleRows(NissanVehicle vehicle) {
        // Copied into locals so the query expressions capture plain ints rather than the vehicle
        // object.
        int year = vehicle.Year, makeId = vehicle.ResolvedMakeId, modelId = vehicle.ResolvedModelId, optionId = vehicle.ResolvedOptionId;
        var rows = sqlConnection.Table<Vehicle>().Where(v => v.Year == year && v.MakeId == makeId && v.ModelId == modelId);
        // With option id 0 every row for the year, make and model is kept; otherwise only rows
        // with that option id.
        return (optionId == 0 ? rows : rows.Where(v => v.OptionId == optionId)).ToList();
    }

    /// <summary>
    /// The modules of the vehicle with their names and the vehicle links that name each module's
    /// document.
    /// </summary>
    internal List<Module> GetModules(NissanVehicle vehicle) {
        // An unresolved vehicle gives an empty list, not null.
        if (!ResolveVehicle(vehicle)) {
            return new List<Module>();
        }

        // All matching vehicle rows count, so with option id 0 the modules of every option are
        // merged.
        var vehicleIds = GetVehicleRows(vehicle).Select(v => v.Id).ToList();
        var links = sqlConnection.Table<VehicleModule>().Where(vm => vehicleIds.Contains(vm.VehicleId)).ToList();
        // Distinct ids, so a module linked from several vehicle rows is loaded once.
        var moduleIds = links.Select(l => l.ModuleId).Distinct().ToList();
        var modules = sqlConnection.Table<Module>().Where(m => moduleIds.Contains(m.Id)).ToList();
        foreach (var module in modules) {
            var metaDataId = module.ModuleMetaDataId;
            // One query per module; without a metadata row, Name and Description stay null.
            var metaData = sqlConnection.Table<ModuleMetaData>().FirstOrDefault(m => m.Id == metaDataId);
            module.Name = metaData?.Name;
            module.Description = metaData?.Description;
            // Keeps every link of this module among the matched rows, e.g. two option rows both
            // linking module 5 give it two links, each with its own DocumentId.
            module.VehicleModules = links.Where(l => l.ModuleId == module.Id).ToArray();
        }

        return modules;
    }

    /// <summary>
    /// The parameters of a document with their names and, for the discrete ones, their states.
    /// </summary>
    internal List<Parameter> GetParameters(int documentId) {
        // Parameters are selected by document alone; the vehicle plays no part here.
        var parameters = sqlConnection.Table<Parameter>().Where(p => p.DocumentId == documentId).ToList();
        foreach (var parameter in parameters) {
            var metaDataId = parameter.ParameterMetaDataId;
            var parameterId = parameter.Id;
            // One metadata query per parameter; a missing row leaves Name and Description null.
            var metaData = sqlConnection.Table<ParameterMetaData>().FirstOrDefault(m => m.Id == metaDataId);
            parameter.Name = metaData?.Name;
            parameter.Description = metaData?.Description;
            var states = sqlConnection.Table<ParameterState>().Where(s => s.ParameterId == parameterId).ToArray();
            foreach (var state in states) {
                var displayId = state.ParameterStateDisplayId;
                // Each state gets its display text by id, or null when no display row matches.
                state.Display = sqlConnection.Table<ParameterStateDisplay>().FirstOrDefault(d => d.Id == displayId)?.Display;
            }

            // A parameter with no state rows gets null rather than an empty array.
            parameter.States = states.Length == 0 ? null : states;
        }

        return parameters;
    }

    /// <summary>
    /// The trouble codes a document describes, with their texts, one row per code and text.
    /// </summary>
    internal List<DTC> GetDTCs(int documentId) {
        var dtcs = sqlConnection.Table<DTC>().Where(d => d.DocumentId == documentId).ToList();
        foreach (var dtc in dtcs) {
            var descriptionId = dtc.DescriptionId;
            // A missing description row leaves Description null.
            dtc.Description = sqlConnection.Table<DTCDescription>().FirstOrDefault(d => d.Id == descriptionId)?.Description;
        }

        // Rows equal in both code and text collapse to the first, keeping order: three rows with
        // one code and texts A, A and B become two rows.
        return dtcs.Distinct(new SameDTCDescriptionEqualityComparer()).ToList();
    }

    #region Comparer Classes

    #region KeyHolder Nested Classes (Unknown and Generated Methods)

    /// <summary>
    /// Holds the static string that Key returns for opening connections.
    /// </summary>
    private class KeyHolder {
        internal static readonly string Value = "DATABASE_KEY_PLACEHOLDER";

        public KeyHolder() { }

        [SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Not Used")]
        private class DecoyKeyOne {
            // This class is not used. Added to help cover up where the real key is.

            private static readonly int timeStamp = (DateTime.Now.Year * 100000000) + (DateTime.Now.Month * 1000000) + (DateTime.Now.Day * 10000) + (DateTime.Now.Hour * 100) + DateTime.Now.Minute;
            private static readonly int firstMarker;
            private static readonly int secondMarker;

            [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Not Used")]
            private readonly byte[] keyBytes = Convert.FromBase64String("PLACEHOLDER/KEY=");

            private DecoyKeyOne() { }
        }

        [SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Not Used")]
        private class DecoyKeyTwo {
            // This class is not used. Added to help cover up where the real key is.

            private static readonly int timeStamp = (DateTime.Now.Year * 100000000) + (DateTime.Now.Month * 1000000) + (DateTime.Now.Day * 10000) + (DateTime.Now.Hour * 100) + DateTime.Now.Minute;
            private static readonly int firstMarker;
            private static readonly int secondMarker;

            [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Not Used")]
            private readonly byte[] keyBytes = Convert.FromBase64String("PLACEHOLDER/KEY=");

            private DecoyKeyTwo() { }
        }

        [SuppressMessage("Performance", "CA1812:Avoid uninstantiated internal classes", Justification = "Not Used")]
        private class DecoyKeyThree {
            // This class is not used. Added to help cover up where the real key is.

            private static readonly int timeStamp = (DateTime.Now.Year * 100000000) + (DateTime.Now.Month * 1000000) + (DateTime.Now.Day * 10000) + (DateTime.Now.Hour * 100) + DateTime.Now.Minute;
            private static readonly int firstMarker;
            private static readonly int secondMarker;

            [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Not Used")]
            private readonly byte[] keyBytes = Convert.FromBase64String("PLACEHOLDER/KEY=");

            private DecoyKeyThree() { }
        }
    }

    #endregion KeyHolder Nested Classes (Unknown and Generated Methods)

    private partial class SameDTCDescriptionEqualityComparer : IEqualityComparer<DTC> {
        public SameDTCDescriptionEqualityComparer() { }

        /// <summary>
        /// Two nulls compare equal, since each check then compares null with null; a null against a
        /// row with a non-null code or text is unequal.
        /// </summary>
        public bool Equals(DTC? x, DTC? y) => x?.Code == y?.Code && x?.Description == y?.Description;

        /// <summary>
        /// Hashes the same two fields Equals compares, so rows that Equals treats as equal get the
        /// same hash for Distinct.
        /// </summary>
        public int GetHashCode(DTC obj) => HashCode.Combine(obj.Code, obj.Description);
    }

    #endregion
}
