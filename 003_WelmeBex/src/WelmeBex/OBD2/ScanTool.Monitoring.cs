using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// What polls the vehicle through a scan tool (the app's PID monitor, which registers itself).
    /// </summary>
    public interface IScanToolMonitor
    {
        /// <summary>
        /// Stops polling for a change the owner makes; false when it can't be stopped.
        /// </summary>
        Task<bool> StopMonitoringAsync(object owner);

        /// <summary>
        /// Polls the PIDs given in place of those of the same id.
        /// </summary>
        void SetPids(IEnumerable<PID> pids);

        /// <summary>
        /// Polls again what the owner's stop stopped.
        /// </summary>
        Task StartMonitoringAsync(object owner);
    }

    public partial class ScanTool
    {
        public IScanToolMonitor Monitor { get; set; }

        public Task<bool> StopMonitoringAsync(object owner) => Monitor?.StopMonitoringAsync(owner) ?? Task.FromResult(true);

        public void SetPids(IEnumerable<PID> pids) => Monitor?.SetPids(pids);

        public Task StartMonitoringAsync(object owner) => Monitor?.StartMonitoringAsync(owner) ?? Task.CompletedTask;
    }
}
