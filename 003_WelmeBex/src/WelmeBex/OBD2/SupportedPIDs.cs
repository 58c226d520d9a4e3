/*
 * Holds a set of PIDs that starts empty. Because it is a HashSet, a PID added twice is stored
 * once.
 */
using System.Collections;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters
{
    public partial class SupportedPIDs
    {
        public SupportedPIDs()
        {
            supportedPIDs = new HashSet<PID>();
        }
        public void AddRange(IEnumerable<PID> collection)
        {
            // A null collection throws ArgumentNullException.
            supportedPIDs.UnionWith(collection);
        }

        public void Add(PID pid)
        {
            supportedPIDs.Add(pid);
        }
    }
}
