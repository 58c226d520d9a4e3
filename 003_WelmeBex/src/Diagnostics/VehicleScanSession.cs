/*
 * Starts a scan session on shared connection state by resetting flags, replacing the session
 * object and counting the start, then awaits the link run between optional start and completion
 * notifications; the fallback wrapper reports the outcome through a result object instead of
 * throwing.
 */
using System;
using System.Threading.Tasks;
using Model;
using Results;
using Tables;

namespace Diagnostics
{
    public partial class VehicleScanSession : Holder
    {
        /// <summary>
        /// Cleared at each start; volatile so other threads see the write without locking.
        /// </summary>
        private volatile bool _sessionFlag;
        internal const int ScanTimeoutMs = 5000;
        internal const int PollIntervalMs = 1000;
        private const int RetryDelayMs = 1000;

        internal VehicleScanSession(ConnectionManager manager) : base(manager)
        {
            manager.abpt += hho;
        }

        private class SessionToken
        {
            internal SessionToken(bool isSet, Header header)
            {
                IsSet = isSet;
                Header = header;
            }

            private bool IsSet { get; }

            private Header Header { get; }
        }

        private async Task StartSessionAsync(ConnectionResult target, ConnectionOptions options, bool suppressNotifications)
        {
            abol.hjp();
            abol.abox.abqv = false;
            abol.abox.abqu = true;
            _sessionFlag = false;
            aboo = new ScanSession();
            // Incremented before the run, so a start that later fails is still counted.
            abol.abox.abqq++;
            if (!suppressNotifications)
            {
                hgy(new TransportEventArgs(abol.aboy.abqj));
            }
            abol.hix(abol.aboy.abqj);
            // Only a positive adsc overrides advh; null options or an adsc of 0 keep the previous
            // value.
            if (options != null && options.adsc > 0)
            {
                abol.abpf.advh = options.adsc;
            }
            abol.abpf.adve = false;
            // If this throws, the completion notification below is skipped.
            await abol.abpf.RunAsync(abol.aboy.abqj, target, options).ConfigureAwait(false);
            if (!suppressNotifications)
            {
                abol.abox.hud(EventArgs.Empty);
            }
        }

        private async Task TryStartSessionAsync(ConnectionResult target, ConnectionOptions options, OperationResult result)
        {
            try
            {
                await StartSessionAsync(target, options, true).ConfigureAwait(false);
                result.acaf = true;
                result.acag = null;
            }
            catch (Exception ex)
            {
                // acaf is left unchanged here, keeping whatever value it already had.
                result.acag = ex;
            }
        }
    }
}
