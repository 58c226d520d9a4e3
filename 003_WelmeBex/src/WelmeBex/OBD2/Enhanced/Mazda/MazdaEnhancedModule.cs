/*
 * Wraps an MDB module row for a Mazda vehicle. Requests use the row's physical address,
 * ResponseAddress comes from the row's response address, and a group number and feature group can
 * be attached later.
 */
using WelmeBex.Enhanced.Ford.Tables;
using WelmeBex.Enhanced.Ford.Utilities.Mazda;

namespace WelmeBex.OBD2.Enhanced.Mazda
{
    class MazdaEnhancedModule : EnhancedModule, IMazdaModuleGroupNumber
    {
        readonly WelmeBex.Enhanced.Ford.Tables.Module databaseModule;
        int groupNumber;
        ModuleFeatureGroup moduleFeatureGroup;

        public Module DatabaseModule
        {
            get { return databaseModule; }
        }

        public int GroupNumber
        {
            get { return groupNumber; }
            private set { groupNumber = value; }
        }

        /// <summary>
        /// This is the only way to change GroupNumber from outside, since its setter is private;
        /// until it is called the number is 0.
        /// </summary>
        public void SetGroupNumber(int groupNumber) => GroupNumber = groupNumber;

        internal MazdaEnhancedModule(Module databaseModule, ModuleCommunicationCharacteristics characteristics)
            : base(databaseModule.Name, databaseModule.Description, new EcuId(databaseModule.PhysicalAddress), databaseModule.NameWithSource, characteristics)
        {
            this.databaseModule = databaseModule;
            ResponseAddress = new EcuId(databaseModule.ResponseAddress);
        }

        internal ModuleFeatureGroup ModuleFeatureGroup
        {
            get { return moduleFeatureGroup; }
            set { moduleFeatureGroup = value; }
        }
    }
}
