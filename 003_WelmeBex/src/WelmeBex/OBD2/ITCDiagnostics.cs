using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Diagnostic flags kept for each ScanTool apart from it, as long as the ScanTool lives.
    /// </summary>
    internal static class ITCDiagnostics
    {
        private static readonly ConditionalWeakTable<ScanTool, StrongBox<bool>> compressionIgnition = new();

        /// <summary>
        /// Whether the vehicle the ScanTool reads has a compression ignition (diesel) engine;
        /// false until it is set.
        /// </summary>
        internal static bool IsCompressionIgnition(ScanTool scanTool) => compressionIgnition.TryGetValue(scanTool, out var flag) && flag.Value;

        internal static void IsCompressionIgnition(ScanTool scanTool, bool value) => compressionIgnition.GetOrCreateValue(scanTool).Value = value;
    }
}
