using System.Collections.Generic;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Interfaces
{
    public class PIDProviderWrapper : IPIDProvider
    {
        private readonly IPIDProvider actualProvider;
        /// <summary>
        /// Nullable, so a third state can mean support has not been determined yet.
        /// </summary>
        private bool? hasPIDSupport;
        private IEnumerable<PID> numericSaePIDs;
        private IEnumerable<PID> saePIDs;

        /// <summary>
        /// True if is a provider object that contains PID objects with supported PIDs based on Mode 01 PID 00,01, and 20
        /// </summary>
        public bool HasPIDSupport => hasPIDSupport ??= actualProvider.HasPIDSupport;

        /// <summary>
        /// Asks the provider once and keeps its answers.
        /// </summary>
        public PIDProviderWrapper(IPIDProvider actualProvider)
        {
            this.actualProvider = actualProvider;
        }

        public IEnumerable<PID> GetNumericSAEPIDs() => numericSaePIDs ??= actualProvider.GetNumericSAEPIDs();

        public IEnumerable<PID> GetSAEPIDs() => saePIDs ??= actualProvider.GetSAEPIDs();
    }
}
