/*
 * Holds a private dictionary from Module values to ModuleIdentification objects, which a
 * collection initializer fills each time an instance is constructed.
 */
using System.Collections.Generic;
using WelmeBex.Enhanced.FCA.Tables;
using WelmeBex.Resources;

namespace WelmeBex.Enhanced.FCA.Utilities
{
    /// <summary>
    /// Dictionary of known mappings from Module enum to ModuleIdentification object.
    /// </summary>
    internal class ModuleIdentificationMap
    {
        /// <summary>
        /// Seven distinct keys. LogicCore and LogicCore2 share one identification string, as do
        /// DDMSigModule and DDM2SigModule, yet each entry gets its own ModuleIdentification
        /// instance. A repeated key would make the initializer's Add throw ArgumentException during
        /// construction. Because the field is readonly, the reference cannot be replaced, but the
        /// dictionary's contents can still change.
        /// </summary>
        private readonly Dictionary<Tables.Module, ModuleIdentification> map = new Dictionary<Tables.Module, ModuleIdentification>
        {
            { Module.BCM, new ModuleIdentification("BCM_X3_STAMPED") },
            { Module.LogicCore, new ModuleIdentification("LOGICCORE_DDT") },
            { Module.LogicCore2, new ModuleIdentification("LOGICCORE_DDT") },

            { Module.DDMSigModule, new ModuleIdentification("DDM_X2_STAMPED") },
            { Module.DDM2SigModule, new ModuleIdentification("DDM_X2_STAMPED") },
            { Module.PDMSigModule, new ModuleIdentification("PDM_X2_STAMPED") },
            { Module.PDM2SigModule, new ModuleIdentification("PDM_X4_STAMPED") },
        };
    }
}
