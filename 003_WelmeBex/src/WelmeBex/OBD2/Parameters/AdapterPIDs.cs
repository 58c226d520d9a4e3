using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters
{
    public class AdapterPIDs
    {
        public readonly AdapterPID AdapterVoltage;

        /// <summary>
        /// Built with yield, so the sequence is rebuilt on every enumeration and currently contains
        /// only the voltage reading.
        /// </summary>
        public IEnumerable<AdapterPID> All
        {
            get
            {
                yield return AdapterVoltage;
            }
        }

		private static class Names
		{
			internal static readonly string AdapterVoltage;
		}
    }
}
