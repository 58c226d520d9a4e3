using System.Collections;
using System.Collections.Generic;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Parameters
{
    public partial class EcuSupportedPIDs : IEnumerable<KeyValuePair<EcuId, SupportedPIDs>>
    {
        #region fields
        /// <summary>
        /// The main lookup that answers which PIDs each module reports as supported.
        /// </summary>
        private Dictionary<EcuId, SupportedPIDs> supportedPidsByEcu;
        #endregion

        /// <summary>
        /// PIDs kept per module outside the supported set, read through SoftwareUnsupportedPIDs.
        /// </summary>
        private Dictionary<EcuId, List<int>> supportedPIDsNotBySoftware;

        #region tested ECU Ids
        /// <summary>
        /// The modules that were actually queried, including any that reported no support.
        /// </summary>
        internal EcuId[] EcuIds
        {
            get;
        }
        #endregion

        /// <summary>
        /// The list of PIDs NOT authorized by vehicle software, organized
        /// by ECU ID
        /// </summary>
        internal IEnumerable<KeyValuePair<EcuId, List<int>>> SoftwareUnsupportedPIDs
        {
            get;
        }
    }
}
