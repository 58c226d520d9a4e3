using WelmeBex.Enhanced.Toyota.Database;
using WelmeBex.Enhanced.Toyota.Tables;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
    /// <summary>
    /// Enhanced diagnostics for Toyota, Lexus and Scion, reading PIDs through cached response data
    /// maps.
    /// </summary>
    internal class ToyotaEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
    {
        private static readonly string ToyotaName = "TOYOTA";
		private static readonly string LexusName = "LEXUS";
		private static readonly string ScionName = "SCION";
		private readonly ToyotaDatabase database;

		/// <summary>
		/// The PID and WID maps are kept in the cache under separate keys.
		/// </summary>
		private static readonly string PIDResponseDataMapLookupCacheKey = "PIDResponseDataMapLookupCacheKey";
		private static readonly string WIDResponseDataMapLookupCacheKey = "WIDResponseDataMapLookupCacheKey";

		internal override string[] Manufacturers => new string[]
		{
			ToyotaEnhancedDiagnosticProvider.ToyotaName,
			ToyotaEnhancedDiagnosticProvider.LexusName,
			ToyotaEnhancedDiagnosticProvider.ScionName
		};

		internal override PIDType ProvidedPIDType => PIDType.Enhanced;

        /// <summary>
        /// Response data maps stored by a string key built from ECU and address.
        /// </summary>
        private class ModeA8ResponseDataMap
        {
            private readonly Dictionary<string, ResponseDataMap> responseMapByEcuAndAddress;

            internal IEnumerable<ResponseDataMap> Values => this.responseMapByEcuAndAddress.Values;

            /// <summary>
            /// Returns false when the key is missing or the stored map is not of type T, so a type
            /// mismatch behaves like a missing entry.
            /// </summary>
            internal bool TryGetValue<T>(string key, out T value) where T : ResponseDataMap
            {
                if(TryGetValue(key, out ResponseDataMap responseDataMap))
                {
                    value = responseDataMap as T;
                    return value != null;
                }

                value = null;
                return false;
            }
        }

        private class DidIndexSupportMap
        {
            private readonly byte[] responseBytes;
        }

        /// <summary>
        /// Uses the first manufacturer, which is Toyota.
        /// </summary>
        private string PlaceholderPIDManufacturerName => this.Manufacturers.FirstOrDefault();

        internal override bool SupportsCoding { get; } = true;
    }
}
