/*
 * Mazda enhanced diagnostics on top of MdbEnhancedDiagnosticProvider. It answers for the full and
 * abbreviated Mazda names, reports MazdaEnhanced PIDs, and builds MazdaEnhancedModule objects,
 * which the base class's DatabaseModule helper handles on its non-Ford branch. Two nested types
 * declare per-vehicle feature groups and keyed features.
 */
using WelmeBex.Enhanced.Ford.Database;
using WelmeBex.Enhanced.Ford.Tables;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Enhanced.Mazda
{
    class MazdaEnhancedDiagnosticProvider : Ford.MdbEnhancedDiagnosticProvider
    {
        readonly static string MazdaName = "MAZDA";
        readonly MazdaDatabase mazdaDatabase;

        internal override string[] Manufacturers
        {
            // The second entry is MazdaDatabase.AbbreviatedMazdaName, so both spellings are
            // listed; a new array is built on each read.
            get { return new string[] { MazdaName, MazdaDatabase.AbbreviatedMazdaName }; }
        }

        internal override PIDType ProvidedPIDType
        {
            get { return PIDType.MazdaEnhanced; }
        }

        protected override string PlaceholderPIDManufacturerName
        {
            get { return MazdaName; }
        }

        internal MazdaEnhancedDiagnosticProvider(MazdaDatabase database, IVehicleDatabaseProxy vehicleDatabaseProxy, MessageLog messageLog, int[] vehicleYears, string featureIdentifier)
            : base(database, vehicleDatabaseProxy, messageLog, vehicleYears, featureIdentifier)
        {
            mazdaDatabase = database;
        }

        /// <summary>
        /// Casts the row to the shared MDB Module type and reuses the base protocol mapping,
        /// exactly as the Ford provider does.
        /// </summary>
        protected override EnhancedModule CreateNewEnhancedModule(IModule documentModule) =>
            new MazdaEnhancedModule((Module)documentModule, GetCharacteristics(documentModule.Protocol));

        class MazdaVehicleFeatureGroup : VehicleFeatureGroup
        {
            readonly WelmeBex.Enhanced.Ford.Utilities.Mazda.ModuleFeatureGroup[] moduleFeatureGroups;

            internal WelmeBex.Enhanced.Ford.Utilities.Mazda.ModuleFeatureGroup[] ModuleFeatureGroups
            {
                get { return moduleFeatureGroups; }
            }
        }

        class VehicleFeature : IVehicleFeature
        {
            readonly static string OtherKey = "Other";
            readonly string key;
            readonly string feature;

            public string Feature
            {
                get { return feature; }
            }

            internal string Key
            {
                get { return key; }
            }
        }
    }
}
