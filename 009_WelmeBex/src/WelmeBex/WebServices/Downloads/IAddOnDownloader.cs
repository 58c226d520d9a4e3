/*
 * Declares a single operation that takes a feature download configuration, a progress updater, a
 * completion notifier and a log service, and returns an Action whose effect depends on the
 * implementation.
 */
using System;
using System.Runtime.CompilerServices;
using WelmeBex.Core.Logging;
using WelmeBex.WebServices.Http;

namespace WelmeBex.WebServices.Downloads
{
    public interface IAddOnDownloader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Action DownloadFeature(FeatureDownloadConfiguration configuration, DownloadProgressUpdater progressPercentageUpdater, DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService);
    }
}
