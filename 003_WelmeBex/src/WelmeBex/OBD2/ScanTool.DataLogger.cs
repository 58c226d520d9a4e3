using System.Text.RegularExpressions;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// The adapter's own data logger: a logging module that records PIDs into data logs of its own.
    /// The adapters this program talks to (ELM327-style ones and the emulated one) have none: their
    /// command sets hold no logging commands.
    /// </summary>
    public partial class ScanTool
    {
        /// <summary>
        /// The connected adapter has a logging module.
        /// </summary>
        public bool CanLog => false;

        /// <summary>
        /// The adapter holds the list of PIDs its logging module records.
        /// </summary>
        public bool DataListFileExists => false;

        /// <summary>
        /// The adapter's logging module is recording.
        /// </summary>
        public bool IsLogging => false;

        /// <summary>
        /// The adapter's versions: its firmware's, from the name it gave when connecting; it has no
        /// other modules to report.
        /// </summary>
        public Task<AdapterVersionInfo> ReadVersionInfoAsync() =>
            Task.FromResult(new AdapterVersionInfo(Version.TryParse(Regex.Match(Connection.ConnectionInformation?.AdapterName ?? string.Empty, @"\d+(\.\d+)+").Value, out var firmware) ? firmware : null, null, null, null));
    }

    /// <summary>
    /// The versions of an adapter's firmware and modules; null where it has none.
    /// </summary>
    public record AdapterVersionInfo(Version FirmwareVersion, Version HardwareVersion, Version WiFiVersion, Version BluetoothVersion);

    public static class AdapterVersionInfoExtensions
    {
        /// <summary>
        /// The version's numbers, or an empty text for none.
        /// </summary>
        public static string ToBasicString(this Version version) => version?.ToString() ?? string.Empty;
    }
}
