using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.Ford.Database;
using WelmeBex.Enhanced.Ford.Tables;

namespace WelmeBex.OBD2.Enhanced.Ford
{
    /// <summary>
    /// Base class for providers that read an MDB database. Subclasses give the placeholder
    /// manufacturer name and build modules from database documents.
    /// </summary>
    internal abstract class MdbEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
    {
        readonly MdbDatabase database;

        protected abstract string PlaceholderPIDManufacturerName { get; }
        protected abstract EnhancedModule CreateNewEnhancedModule(IModule documentModule);
    }
}
