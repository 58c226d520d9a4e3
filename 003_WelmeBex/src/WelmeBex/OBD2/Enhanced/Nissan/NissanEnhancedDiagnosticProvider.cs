using WelmeBex.Enhanced.Nissan.Database;
using WelmeBex.Enhanced.Nissan.Tables;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using UDSResponse = WelmeBex.OBD2.Communications.Responses.UDSResponse;

namespace WelmeBex.OBD2.Enhanced.Nissan
{
    /// <summary>
    /// Enhanced diagnostics for Nissan and Infiniti.
    /// </summary>
    internal class NissanEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
    {
	    private static readonly string NissanName = "NISSAN";
		private static readonly string InfinitiName = "INFINITI";
		private readonly NissanDatabase database;

		internal override string[] Manufacturers => new string[] { NissanEnhancedDiagnosticProvider.NissanName, NissanEnhancedDiagnosticProvider.InfinitiName };

        internal override PIDType ProvidedPIDType => PIDType.Enhanced;

        /// <summary>
        /// The same meaning, service not supported in the active session, is reported with
        /// different codes: 0x7F on CAN123 and 0x11 on CANN.
        /// </summary>
        private static class NissanNegativeResponseCodes
		{
			internal static class CAN123
			{
                internal static readonly int ServiceNotSupportedInActiveDiagnosticSession = 0x7F;
			}

			internal static class CANN
			{
                internal static readonly int ServiceNotSupportedInActiveDiagnosticSession = 0x11;
			}
		}

        /// <summary>
        /// Uses the first manufacturer, which is Nissan.
        /// </summary>
        private string PlaceholderPIDManufacturerName => this.Manufacturers.FirstOrDefault();
    }
}
