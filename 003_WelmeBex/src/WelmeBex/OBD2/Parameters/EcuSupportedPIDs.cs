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
        private Dictionary<EcuId, SupportedPIDs> supportedPidsByEcu = new();
        #endregion

        /// <summary>
        /// PIDs kept per module outside the supported set, read through SoftwareUnsupportedPIDs.
        /// </summary>
        private Dictionary<EcuId, List<int>> supportedPIDsNotBySoftware = new();

        #region tested ECU Ids
        /// <summary>
        /// The modules that were actually queried, including any that reported no support.
        /// </summary>
        internal EcuId[] EcuIds
        {
            get => supportedPidsByEcu.Keys.ToArray();
        }
        #endregion

        /// <summary>
        /// The list of PIDs NOT authorized by vehicle software, organized
        /// by ECU ID
        /// </summary>
        internal IEnumerable<KeyValuePair<EcuId, List<int>>> SoftwareUnsupportedPIDs
        {
            get => supportedPIDsNotBySoftware;
        }

        /// <summary>
        /// Every PID that any module supports, each once.
        /// </summary>
        internal PID[] ToArray() => supportedPidsByEcu.Values.SelectMany(pids => pids).Distinct().ToArray();

        internal IEnumerable<PID> AllSAEPIDs => ToArray().OfType<SAEPID>();

        internal IEnumerable<PID> NumericSAEPIDs => AllSAEPIDs.Where(pid => pid.IsNumeric);

        internal int TotalPIDsSupported => supportedPidsByEcu.Values.Sum(pids => pids.Count);

        /// <summary>
        /// Whether any ECU supports the PID.
        /// </summary>
        internal bool HasSupportFor(PID pid) => supportedPidsByEcu.Values.Any(pids => pids.Contains(pid));

        /// <summary>
        /// Adds the PIDs that an ECU reports as supported.
        /// </summary>
        internal void Add(EcuId ecuId, IEnumerable<PID> pids)
        {
            if (!supportedPidsByEcu.TryGetValue(ecuId, out var supported))
                supportedPidsByEcu[ecuId] = supported = new SupportedPIDs();
            supported.AddRange(pids);
        }

        public IEnumerator<KeyValuePair<EcuId, SupportedPIDs>> GetEnumerator() => supportedPidsByEcu.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
