/*
 * Returns standard SAE PIDs, either all of them or only the numeric ones, and reports whether PIDs
 * are supported.
 */
using System.Collections.Generic;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Interfaces
{
    public interface IPIDProvider
    {
        IEnumerable<PID> GetNumericSAEPIDs();
        IEnumerable<PID> GetSAEPIDs();
        bool HasPIDSupport { get; }
    }
}
