using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.FCA.Database;
using Module = WelmeBex.Enhanced.FCA.Tables.Module;
using Parameter = WelmeBex.Enhanced.FCA.Tables.Parameter;

namespace WelmeBex.OBD2.Enhanced.FCA
{
    /// <summary>
    /// Provider covering the FCA makes. Each name below is matched as the vehicle's manufacturer.
    /// </summary>
    class FcaEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
    {
        readonly static string FcaName = "FCA";
        readonly static string DodgeName = "DODGE";
        readonly static string RamName = "RAM";
        readonly static string ChryslerName = "CHRYSLER";
        readonly static string JeepName = "JEEP";
        /// <summary>
        /// The Fiat name comes from the database's own abbreviation, so it always matches the
        /// stored rows.
        /// </summary>
        readonly static string FiatName = FcaDatabase.AbbreviatedFiatName;
        readonly static string AlfaRomeoName = "ALFA-ROMEO";
        readonly FcaDatabase database;

        /// <summary>
        /// A new array is returned on every call, so changing it does not affect the provider.
        /// </summary>
        internal override string[] Manufacturers
        {
            get { return new string[] { FcaName, DodgeName, RamName, ChryslerName, JeepName, FiatName, AlfaRomeoName }; }
        }

        internal override PIDType ProvidedPIDType
        {
            get { return PIDType.Fca; }
        }

        /// <summary>
        /// The FCA PID placeholder manufacturer name.
        /// </summary>
        string PlaceholderPIDManufacturerName
        {
            get { return FcaName; }
        }
    }
}
