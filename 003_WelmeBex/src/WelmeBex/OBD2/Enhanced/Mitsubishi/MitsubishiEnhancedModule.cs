using WelmeBex.Enhanced.Mitsubishi.Tables;
using WelmeBex.Enhanced.Mitsubishi.Utilities;
using FileModule = WelmeBex.Enhanced.Mitsubishi.Tables.Module;

namespace WelmeBex.OBD2.Enhanced.Mitsubishi
{
    /// <summary>
    /// Enhanced module for Mitsubishi vehicles. It carries the database row it was built from and
    /// the per-module state needed to address and interpret that module.
    /// </summary>
    public class MitsubishiEnhancedModule : EnhancedModule
    {
        FileModule databaseModule;
        EcuId toolToEcuAddress;
        ModuleFeatureGroup moduleFeatureGroup;
        /// <summary>
        /// Nullable, so a module with no diagnostic version stays distinct from one whose version
        /// is zero.
        /// </summary>
        int? diagVersion;

        internal FileModule DatabaseModule
        {
            get { return databaseModule; }
            set { databaseModule = value; }
        }

        internal EcuId EcuToToolAddress
        {
            get { return toolToEcuAddress; }
            set { toolToEcuAddress = value; }
        }

        internal ModuleFeatureGroup ModuleFeatureGroup
        {
            get { return moduleFeatureGroup; }
            set { moduleFeatureGroup = value; }
        }

        internal int? DiagVersion
        {
            get { return diagVersion; }
            set { diagVersion = value; }
        }
    }
}
