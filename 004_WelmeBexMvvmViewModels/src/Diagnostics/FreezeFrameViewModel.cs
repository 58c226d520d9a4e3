using WelmeBex.OBD2;
using WelmeBex.Resx;
using WelmeBex.Utilities.Core;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics
{
    public class FreezeFrameViewModel : NameDetailsImageGroupScanToolViewModel
    {

        #region Properties

        /// <summary>
        /// The setter is empty, so the engine-running warning setting is ignored on this screen.
        /// </summary>
        protected override bool DisplayWarningIfEngineRunning
        {
            set { }
        }

        #endregion

        async Task performReadFreezeFrameAsync()
        {
            try
            {
                // A busy UI makes the read return silently without a message.
                if (appInformationService.IsUserInterfaceBusy)
                    return;

                await Preferences.PerformFreezeFrameReadAsync();
                var freezeFrames = Preferences.FreezeFrames;

                // The user is told only when the read returned no frames. Frames that were found
                // are left in preferences.
                if (freezeFrames.Data.Count == 0)
                    await appInformationService.DisplayInformationAsync(AppResources.InfoNoFreezeFrames);
            }
            catch (Exception e)
            {
                WelmeBexException error = new WelmeBexException(e);
                await appInformationService.DisplayErrorAsync(error.Message, error.Reason);
            }
        }

        /// <summary>
        /// Async method to export freeze frame data images as PDF
        /// and share with email, texting, etc.
        /// </summary>
        async Task shareFreezeFrameAsPdfAsync()
        {
            await shareToolDataAsPdfAsync(AppResources.TitleFreezeFrame);
        }

        /// <summary>
        /// Read and return the FreezeFrame data.
        /// </summary>
        /// <returns>FreezeFrame data</returns>
        async Task<FreezeFrames> readFreezeFrameDataAsync()
        {
            // The result comes from ToolReadResult after the read command has run over the
            // eligible PIDs.
            await callReadCommand(ReadFreezeFrameAsync, eligiblePids);
            return ToolReadResult.FreezeFrames;
        }

        async Task<bool> confirmFreezeFrameReset()
        {
            // The prompt defaults to No, so dismissing it does not clear anything.
            return await appInformationService.PromptYesNoAsync(AppResources.CaptionClearFreezeFrames,
                AppResources.PromptClearFreezeFrames, title: AppResources.MessageWarningResponsibility, defaultResult: false);
        }

        /// <summary>
        /// async void: callers cannot await this method or catch its errors.
        /// </summary>
        async void clearFreezeFrameData()
        {
            var report = Preferences.StoredDiagnosticReport;
            if (report != null)
            {
                // The stored report is saved again only when it actually had frames to clear.
                if (report.FreezeFrames.Count() > 0)
                {
                    report.FreezeFrames.Data.Clear();
                    await vehicleManagementService.StoreVehicleData(Preferences.StoredDiagnosticReport,
                        StoredVehicleDataItemType.DiagnosticReport);
                }
            }

            // The cleared message is shown in every case, even without a stored report or frames.
            await appInformationService.DisplayInformationAsync(AppResources.InfoFreezeFrameDataCleared);
        }
    }
}
