/*
 * Covers Ford, Lincoln and Mercury enhanced diagnostics on top of MdbEnhancedDiagnosticProvider,
 * which does the module, PID and trouble-code work. This subclass supplies the manufacturer names,
 * the FordEnhanced PID type that the base stamps on every PID it builds, and the creation of
 * FordEnhancedModule objects.
 */
using WelmeBex.Enhanced.Ford.Database;
using WelmeBex.Enhanced.Ford.Tables;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Enhanced.Ford
{
    class FordEnhancedDiagnosticProvider : MdbEnhancedDiagnosticProvider
    {
        readonly static string FordName = "FORD";
        readonly static string LincolnName = "LINCOLN";
        readonly static string MercuryName = "MERCURY";
        readonly FordDatabase fordDatabase;

        internal override string[] Manufacturers
        {
            get { return new string[] { FordName, LincolnName, MercuryName }; }
        }

        internal override PIDType ProvidedPIDType
        {
            get { return PIDType.FordEnhanced; }
        }

        /// <summary>
        /// The Ford PID placeholder manufacturer name.
        /// </summary>
        protected override string PlaceholderPIDManufacturerName
        {
            get { return FordName; }
        }

        internal FordEnhancedDiagnosticProvider(FordDatabase database, IVehicleDatabaseProxy vehicleDatabaseProxy, MessageLog messageLog, int[] vehicleYears, string featureIdentifier)
            : base(database, vehicleDatabaseProxy, messageLog, vehicleYears, featureIdentifier)
        {
            fordDatabase = database;
        }

        /// <summary>
        /// Casts the row to the Ford Module table type, so any other IModule implementation throws
        /// InvalidCastException. The characteristics come from the shared protocol mapping.
        /// </summary>
        protected override EnhancedModule CreateNewEnhancedModule(IModule documentModule) =>
            new FordEnhancedModule((Module)documentModule, GetCharacteristics(documentModule.Protocol));

        class AssemblyPartNumberResult
        {
            readonly string partNumber;
            readonly bool mdxDocumentMatchFound;

            internal string PartNumber
            {
                get { return partNumber; }
            }

            internal bool MdxDocumentMatchFound
            {
                get { return mdxDocumentMatchFound; }
            }

            internal bool HasPartNumber
            {
                // Null, empty and whitespace-only part numbers all count as missing.
                get { return !string.IsNullOrWhiteSpace(partNumber); }
            }
        }
    }
}
