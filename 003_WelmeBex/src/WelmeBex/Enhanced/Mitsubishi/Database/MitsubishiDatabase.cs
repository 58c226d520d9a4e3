/*
 * Opens the Mitsubishi database through the shared base class and answers vehicle, module,
 * parameter and DTC lookups. ResolveVehicle maps a vehicle's model and option names to ids once
 * and caches the outcome on the vehicle. GetModules calls it first, then walks the matching
 * vehicle rows to their data documents and document modules. GetParameters starts from a module's
 * vehicle document, and GetDTCs from a DTC type string. Each lookup fills the non-stored fields
 * (names, descriptions, states, displays) with one extra query per row.
 */
using WelmeBex.Enhanced.Mitsubishi.Tables;
using SQLite;
using System;
using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Mitsubishi.Utilities;

namespace WelmeBex.Enhanced.Mitsubishi.Database
{
    /// <summary>
    /// Provides Mitsubishi database tools
    /// </summary>
    class MitsubishiDatabase : EnhancedDatabase
    {
        /// <summary>
        /// A new Version object is built on each read; GetSoftwareVersion reports this value.
        /// </summary>
        internal static Version SoftwareVersion
        {
            get
            {
                return new Version(4,33,0,1354);
            }
        }

        internal MitsubishiDatabase(string databasePath) : base(databasePath)
        {
        }

        /// <summary>
        /// Builds a MitsubishiVehicle, whose resolution flags and ids ResolveVehicle and
        /// GetVehicleRows rely on.
        /// </summary>
        internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new MitsubishiVehicle(year, make, model, option);

        internal override Version GetSoftwareVersion() => SoftwareVersion;

        /// <summary>
        /// The async flag is passed through unchanged, together with Key.
        /// </summary>
        internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);

        /// <summary>
        /// The Mitsubishi vehicles have no make table: their make is the manufacturer's.
        /// </summary>
        protected override string VehicleNamesQuery =>
            "SELECT VehicleModel.Name AS Model, VehicleOption.Name AS Option FROM Vehicle JOIN VehicleModel ON VehicleModel.Id = Vehicle.ModelId " +
            "LEFT JOIN VehicleOption ON VehicleOption.Id = Vehicle.OptionId WHERE Vehicle.Year = ?";

        /// <summary>
        /// Looks up the model and option ids of the vehicle once; a vehicle without an option
        /// matches any option.
        /// </summary>
        internal bool ResolveVehicle(MitsubishiVehicle vehicle)
        {
            // Both outcomes are cached on the vehicle, so after the first attempt later calls
            // return at once without querying, even when that attempt failed.
            if (vehicle.IsResolved || vehicle.ResolveFailed)
            {
                return vehicle.IsResolved;
            }

            var model = vehicle.Model;
            var option = vehicle.Option;
            // A model name with no matching row gives id 0.
            vehicle.ResolvedModelId = sqlConnection.Table<VehicleModel>().FirstOrDefault(m => m.Name == model)?.Id ?? 0;
            // A null or empty option gives 0, which GetVehicleRows treats as any option; an option
            // name that matches no row also gives 0 and so also matches any option.
            vehicle.ResolvedOptionId = string.IsNullOrEmpty(option) ? 0 : sqlConnection.Table<VehicleOption>().FirstOrDefault(o => o.Name == option)?.Id ?? 0;
            // Resolution succeeds only if at least one Vehicle row matches the year and model id,
            // and the option id when it is nonzero.
            vehicle.IsResolved = GetVehicleRows(vehicle).Any();
            // Set as the inverse, so exactly one of the two flags is true after this point.
            vehicle.ResolveFailed = !vehicle.IsResolved;
            return vehicle.IsResolved;
        }

        private List<Vehicle> GetVehicleRows(MitsubishiVehicle vehicle)
        {
            int year = vehicle.Year, modelId = vehicle.ResolvedModelId, optionId = vehicle.ResolvedOptionId;
            var rows = sqlConnection.Table<Vehicle>().Where(v => v.Year == year && v.ModelId == modelId);
            // The option filter applies only for a nonzero id; for example, year 2010, model 5 and
            // option 0 return every 2010 row of model 5 whatever its option.
            return (optionId == 0 ? rows : rows.Where(v => v.OptionId == optionId)).ToList();
        }

        /// <summary>
        /// One module per document module of each data document the vehicle lists.
        /// </summary>
        internal List<Module> GetModules(MitsubishiVehicle vehicle)
        {
            var modules = new List<Module>();
            // An unresolved vehicle yields an empty list, never null.
            if (!ResolveVehicle(vehicle))
            {
                return modules;
            }

            var vehicleIds = GetVehicleRows(vehicle).Select(v => v.Id).ToList();
            // Every data document linked to any of the matching vehicle rows is read, so a vehicle
            // with several rows can contribute documents from each.
            foreach (var vehicleDocument in sqlConnection.Table<VehicleDataDocument>().Where(d => vehicleIds.Contains(d.VehicleId)).ToList())
            {
                int documentId = vehicleDocument.DataDocumentId, metaDataId = vehicleDocument.ModuleMetaDataId;
                var metaData = sqlConnection.Table<ModuleMetaData>().FirstOrDefault(m => m.Id == metaDataId);
                // With no metadata row, the name and description stay null.
                vehicleDocument.ModuleName = metaData?.Name;
                vehicleDocument.ModuleDescription = metaData?.Description;
                vehicleDocument.DataDocument = sqlConnection.Table<DataDocument>().FirstOrDefault(d => d.Id == documentId);
                // A link whose document id has no DataDocument row adds no modules.
                if (vehicleDocument.DataDocument == null)
                {
                    continue;
                }

                vehicleDocument.DataDocument.Modules = sqlConnection.Table<DataDocumentModule>().Where(m => m.DataDocumentId == documentId).ToArray();
                // Each document module becomes one Module bound to the vehicle year and this link;
                // a document without modules adds nothing.
                modules.AddRange(vehicleDocument.DataDocument.Modules.Select(m => new Module(m, vehicle.Year, vehicleDocument)));
            }

            return modules;
        }

        /// <summary>
        /// The parameters of a module's document for its security key, with names and states.
        /// </summary>
        internal List<Parameter> GetParameters(Module module)
        {
            int documentId = module.VehicleDataDocument.DataDocumentId;
            var sKey = module.VehicleDataDocument.SKey;
            // The document filter runs as a query, the key filter in memory: parameters with an
            // empty key are kept for any module, others only on an exact match, so key "A" keeps
            // "" and "A" but drops "B".
            var parameters = sqlConnection.Table<Parameter>().Where(p => p.DocumentId == documentId).ToList()
                .Where(p => string.IsNullOrEmpty(p.SKey) || p.SKey == sKey).ToList();
            foreach (var parameter in parameters)
            {
                int metaDataId = parameter.ParameterMetaDataId, parameterId = parameter.Id;
                // A missing metadata row leaves the name null.
                parameter.Name = sqlConnection.Table<ParameterMetaData>().FirstOrDefault(m => m.Id == metaDataId)?.Name;
                var states = sqlConnection.Table<ParameterState>().Where(s => s.ParameterId == parameterId).ToArray();
                foreach (var state in states)
                {
                    var displayId = state.ParameterStateDisplayId;
                    // A state whose display id has no row gets a null Display.
                    state.Display = sqlConnection.Table<ParameterStateDisplay>().FirstOrDefault(d => d.Id == displayId)?.Display;
                }

                parameter.States = states;
                // The module is added to whatever the parameter's Modules collection already
                // holds.
                parameter.Modules.Add(module);
            }

            return parameters;
        }

        /// <summary>
        /// The trouble codes of a DTC type, with their texts.
        /// </summary>
        internal List<DTC> GetDTCs(string dtcType)
        {
            // The type must match exactly; a description id without a row leaves Description null.
            var dtcs = sqlConnection.Table<DTC>().Where(d => d.Type == dtcType).ToList();
            foreach (var dtc in dtcs)
            {
                var descriptionId = dtc.DescriptionId;
                dtc.Description = sqlConnection.Table<DTCDescription>().FirstOrDefault(d => d.Id == descriptionId)?.Description;
            }

            return dtcs;
        }

        /// <summary>
        /// Supplies the value that GetNewDatabaseConnection passes to OpenConnection.
        /// </summary>
        private static string Key
        {
            get
            {
                return KeyHolder.Value;
            }
        }
        private class KeyHolder
        {
            internal static readonly string Value = "<DATABASE_KEY>";
            private class FirstKeyPart
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
            private class SecondKeyPart
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
            private class ThirdKeyPart
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
        }
    }
}
