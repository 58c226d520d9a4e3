using System.Collections;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// This class will hold the supported PIDs of a vehicle.
    /// A hashset collection is the preferred implementation because the collection
    /// may be rather large and O(1) would be nice for Contains. A dictionary would
    /// also work but only if this class rewrote all of the useful stuff (like Except)
    /// that makes a hashset so handy.
    /// </summary>
    public partial class SupportedPIDs : IEnumerable<PID>
    {
        /// <summary>
        /// Set semantics mean adding the same PID twice keeps one entry.
        /// </summary>
        private readonly HashSet<PID> supportedPIDs;

        public SupportedPIDs(IEnumerable<PID> pids)
        {
            supportedPIDs = new HashSet<PID>(pids);
        }

        /// <summary>
        /// The number PIDs supported
        /// </summary>
        public int Count => supportedPIDs.Count;

        /// <summary>
        /// This is a set of all unique SAE standardized PID values.
        /// </summary>
        internal IEnumerable<int> UniqueSAEPidNumbers
        {
            // Distinct SAE PID numbers, so a number reported more than once appears once.
            get => supportedPIDs.OfType<SAEPID>().Select(pid => pid.Number).Distinct();
        }

        public IEnumerator<PID> GetEnumerator() => supportedPIDs.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
