/*
 * Wraps a Ford database module row as an enhanced module. Requests use the row's physical address,
 * and ResponseAddress is set from the row's response address. The row is fixed once the module is
 * built, while the MDX link can be set later.
 */
using WelmeBex.Enhanced.Ford.Tables;

namespace WelmeBex.OBD2.Enhanced.Ford
{
    public class FordEnhancedModule : EnhancedModule
    {
        ModuleMdx moduleMdx;

        internal FordEnhancedModule(Module databaseModule, ModuleCommunicationCharacteristics characteristics)
            : base(databaseModule.Name, databaseModule.Description, new EcuId(databaseModule.PhysicalAddress), databaseModule.NameWithSource, characteristics)
        {
            DatabaseModule = databaseModule;
            ResponseAddress = new EcuId(databaseModule.ResponseAddress);
        }

        /// <summary>
        /// The module's row in the vehicle build.
        /// </summary>
        internal Module DatabaseModule { get; }

        internal ModuleMdx ModuleMdx
        {
            get { return moduleMdx; }
            set { moduleMdx = value; }
        }
    }
}
