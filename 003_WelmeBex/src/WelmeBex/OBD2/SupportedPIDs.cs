using System.Collections;
using System.Collections.Generic;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Set semantics: adding a PID that is already present is ignored, and enumeration order is not
    /// guaranteed.
    /// </summary>
    public class SupportedPIDs : IEnumerable<PID>
    {
        HashSet<PID> supportedPIDs;
        public SupportedPIDs()
        {
            supportedPIDs = new HashSet<PID>();
        }
        /// <summary>
        /// A null collection makes UnionWith throw ArgumentNullException.
        /// </summary>
        public void AddRange(IEnumerable<PID> collection)
        {
            supportedPIDs.UnionWith(collection);
        }

        public void Add(PID pid)
        {
            supportedPIDs.Add(pid);
        }

        public int Count { get { return supportedPIDs.Count; } }

        public IEnumerator<PID> GetEnumerator()
        {
            return supportedPIDs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
