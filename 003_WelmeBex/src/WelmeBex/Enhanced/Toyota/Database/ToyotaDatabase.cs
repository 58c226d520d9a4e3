/*
 * Reads a Toyota vehicle's modules, parameters, trouble codes and customisation items from the
 * SQLite connection provided by EnhancedDatabase. ResolveVehicle turns the vehicle's make, model
 * and option names into ids once and caches them on the ToyotaVehicle. GetModules depends on that
 * and joins vehicle rows to ECU ids and module rows, and the other lookups take an EcuId. Each
 * lookup loads its base rows and then fills their name and text fields with one query per row
 * against the metadata tables.
 */
using WelmeBex.Enhanced.Common.Database;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Toyota.Tables;
using SQLite;
using System;
using System.Collections.Generic;

namespace WelmeBex.Enhanced.Toyota.Database
{
    /// <summary>
    /// Represents a database that contains protocol definitions and vehicles.
    /// </summary>
    internal partial class ToyotaDatabase : EnhancedDatabase
    {
        internal partial class SameEcuIdEqualityComparer : IEqualityComparer<WelmeBex.Enhanced.Toyota.Tables.Module>
        {
            /// <summary>
            /// Modules are equal when their EcuIds match, and two nulls are equal.
            /// </summary>
            public bool Equals(WelmeBex.Enhanced.Toyota.Tables.Module x, WelmeBex.Enhanced.Toyota.Tables.Module y) => x?.EcuId == y?.EcuId;

            /// <summary>
            /// Hashing by EcuId keeps equal modules in one bucket, as Distinct needs.
            /// </summary>
            public int GetHashCode(WelmeBex.Enhanced.Toyota.Tables.Module obj) => obj.EcuId;
        }

        internal ToyotaDatabase(string databasePath) : base(databasePath)
        {
        }

        /// <summary>
        /// Creating a ToyotaVehicle gives vehicles made through the base class the fields that
        /// ResolveVehicle caches on.
        /// </summary>
        internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new ToyotaVehicle(year, make, model, option);

        internal override Version GetSoftwareVersion() => SoftwareVersion;

        internal override SQLiteConnection GetNewDatabaseConnection(bool async = true) => OpenConnection(Key, async);

        /// <summary>
        /// Looks up the make, model and option ids of the vehicle once; names compare without
        /// regard to case, and a vehicle without an option matches any option.
        /// </summary>
        internal bool ResolveVehicle(ToyotaVehicle vehicle)
        {
            // A cached outcome returns without queries, so a failed resolve is not retried for the
            // same object.
            if (vehicle.IsResolved || vehicle.ResolveFailed)
            {
                return vehicle.IsResolved;
            }

            // Names are uppercased with the invariant culture and compared to the uppercased
            // column values.
            var make = vehicle.Make?.ToUpperInvariant();
            var model = vehicle.Model?.ToUpperInvariant();
            var option = vehicle.Option?.ToUpperInvariant();
            // An unknown make or model leaves id 0.
            vehicle.ResolvedMakeId = sqlConnection.Table<VehicleMake>().FirstOrDefault(m => m.Name.ToUpper() == make)?.Id ?? 0;
            vehicle.ResolvedModelId = sqlConnection.Table<VehicleModel>().FirstOrDefault(m => m.Name.ToUpper() == model)?.Id ?? 0;
            // An empty option gives 0, which GetVehicleRows treats as any option; an option name
            // with no match also gives 0.
            vehicle.ResolvedOptionId = string.IsNullOrEmpty(option) ? 0 : sqlConnection.Table<VehicleOption>().FirstOrDefault(o => o.Name.ToUpper() == option)?.Id ?? 0;
            // Resolved only when at least one vehicle row matches the year, make, model and, if
            // given, option.
            vehicle.IsResolved = GetVehicleRows(vehicle).Any();
            vehicle.ResolveFailed = !vehicle.IsResolved;
            return vehicle.IsResolved;
        }

        private List<Vehicle> GetVehicleRows(ToyotaVehicle vehicle)
        {
            int year = vehicle.Year, makeId = vehicle.ResolvedMakeId, modelId = vehicle.ResolvedModelId, optionId = vehicle.ResolvedOptionId;
            var rows = sqlConnection.Table<Vehicle>().Where(v => v.Year == year && v.MakeId == makeId && v.ModelId == modelId);
            // An option id of 0 drops the option filter.
            return (optionId == 0 ? rows : rows.Where(v => v.OptionId == optionId)).ToList();
        }

        /// <summary>
        /// The modules of the vehicle, one per ECU, with their names and exceptions.
        /// </summary>
        internal List<Module> GetModules(ToyotaVehicle vehicle)
        {
            if (!ResolveVehicle(vehicle))
            {
                // An unresolved vehicle yields an empty list, not null.
                return new List<Module>();
            }

            var vehicleIds = GetVehicleRows(vehicle).Select(v => v.VehicleId).ToList();
            // Several vehicle rows can share an ECU, so ECU ids are made distinct in memory after
            // loading.
            var ecuIds = sqlConnection.Table<VehicleModule>().Where(vm => vehicleIds.Contains(vm.VehicleId)).ToList().Select(vm => vm.EcuId).Distinct().ToList();
            // Only the first module loaded for each EcuId is kept.
            var modules = sqlConnection.Table<Module>().Where(m => ecuIds.Contains(m.EcuId)).ToList().Distinct(new SameEcuIdEqualityComparer()).ToList();
            foreach (var module in modules)
            {
                var metaDataId = module.ModuleMetaDataId;
                var ecuId = module.EcuId;
                var metaData = sqlConnection.Table<ModuleMetaData>().FirstOrDefault(m => m.Id == metaDataId);
                // A missing metadata row leaves Name and Description null.
                module.Name = metaData?.Name;
                module.Description = metaData?.Description;
                // The array is empty when the ECU has no exceptions.
                module.Exceptions = sqlConnection.Table<ModuleException>().Where(e => e.EcuId == ecuId).ToList().Select(e => e.Exception).ToArray();
            }

            return modules;
        }

        /// <summary>
        /// The parameters of an ECU with their names and states.
        /// </summary>
        internal List<Parameter> GetParameters(int ecuId)
        {
            var parameters = sqlConnection.Table<Parameter>().Where(p => p.EcuId == ecuId).ToList();
            foreach (var parameter in parameters)
            {
                var metaDataId = parameter.ParameterMetaDataId;
                var parameterId = parameter.Id;
                var metaData = sqlConnection.Table<ParameterMetaData>().FirstOrDefault(m => m.Id == metaDataId);
                parameter.Name = metaData?.Name;
                parameter.Description = metaData?.Description;
                // Each parameter's states are its own rows, possibly none.
                parameter.States = sqlConnection.Table<ParameterState>().Where(s => s.ParameterId == parameterId).ToArray();
            }

            return parameters;
        }

        /// <summary>
        /// The trouble codes of an ECU with their texts.
        /// </summary>
        internal List<DTC> GetDTCs(int ecuId)
        {
            var dtcs = sqlConnection.Table<DTC>().Where(d => d.EcuId == ecuId).ToList();
            foreach (var dtc in dtcs)
            {
                int descriptionId = dtc.DescriptionId, failureDescriptionId = dtc.FailureDescriptionId;
                // Either text stays null when its row is missing.
                dtc.Description = sqlConnection.Table<DTCDescription>().FirstOrDefault(d => d.Id == descriptionId)?.Description;
                dtc.FailureDescription = sqlConnection.Table<DTCFailureDescription>().FirstOrDefault(d => d.Id == failureDescriptionId)?.Description;
            }

            return dtcs;
        }

        /// <summary>
        /// The customisation items of an ECU for a region, with their names, categories and settings.
        /// </summary>
        internal List<CustomizationItem> GetCustomizationItems(int ecuId, ToyotaRegion region)
        {
            // Region None keeps every item; otherwise an item is kept when its Region flags
            // include every bit of the requested region, filtered in memory after loading.
            var items = sqlConnection.Table<CustomizationItem>().Where(i => i.EcuId == ecuId).ToList().Where(i => region == ToyotaRegion.None || i.Region.HasFlag(region)).ToList();
            foreach (var item in items)
            {
                int itemId = item.Id, categoryId = item.CategoryId;
                item.Name = GetCustomizationText(item.NameMetaDataId);
                item.Description = GetCustomizationText(item.DescriptionMetaDataId);
                // Category is null when its row is missing.
                item.Category = sqlConnection.Table<CustomizationCategory>().FirstOrDefault(c => c.Id == categoryId);
                item.Settings = sqlConnection.Table<CustomizationSetting>().Where(s => s.CustomizationItemId == itemId).ToList();
                // Each setting's name comes from the same metadata table as the item texts.
                item.Settings.ForEach(s => s.Name = GetCustomizationText(s.NameMetaDataId));
            }

            return items;
        }

        /// <summary>
        /// Null when no metadata row has the id.
        /// </summary>
        private string GetCustomizationText(int metaDataId) => sqlConnection.Table<CustomizationMetaData>().FirstOrDefault(m => m.Id == metaDataId)?.Name;
        private class KeyProvider
        {
            private static readonly string encodedValue;

            private class FirstSegment
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
            private class SecondSegment
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
            private class ThirdSegment
            {
                private static readonly int startIndex;
                private static readonly int count;
                private static readonly int step;
                private readonly byte[] bytes;
            }
        }
        /// <summary>
        /// The major part comes from RuntimeConstants and the minor part is 0; GetSoftwareVersion
        /// returns it.
        /// </summary>
        internal static Version SoftwareVersion { get; } = new Version(RuntimeConstants.SoftwareMajorVersion, 0);
        private static string Key { get; }
    }
}
