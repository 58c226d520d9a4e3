using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Resx;
using WelmeBex.Utilities.Core;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using AppResources = WelmeBex.Resources.AppResources;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics
{
    public partial class FreezeFrameViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService,
        IAppInformationService appInformationService, IVehicleManagementService vehicleManagementService, Preferences preferences)
        : NameDetailsImageGroupScanToolViewModel(scanTool, dialogService, errorService, mainThreadService)
    {

        #region Properties

        /// <summary>
        /// The setter is empty, so the engine-running warning setting is ignored on this screen.
        /// </summary>
        protected override bool DisplayWarningIfEngineRunning
        {
            get => false;
            set { }
        }

        /// <summary>
        /// The settings, under the name of their type, which holds the freeze frames last read.
        /// </summary>
        protected Preferences Preferences => preferences;

        #endregion

        /// <summary>
        /// Reads the freeze frames and shows them: one group per frame, named after the code that
        /// stored it, with a row per value.
        /// </summary>
        protected override async Task RefreshCore()
        {
            // The freeze frames are read through this scan tool.
            Preferences.ScanTool = this.scanTool;
            await performReadFreezeFrameAsync();
            Items = Preferences.FreezeFrames.Select(frame => new NameDetailsImageGroup(
                $"{frame.TroubleCode?.Code} {frame.TroubleCode?.Description}",
                frame.Data.SelectMany(result => result).Select(response => new NameDetailsImageRow
                {
                    Name = response.PID.ShortDescription,
                    Details = response switch { PIDResponse value => $"{value.Value.ToString("F" + value.PID.NumberOfDecimalPlaces)} {value.UnitName}", TroubleCodePIDResponse code => code.TroubleCode?.Code, _ => response.ValueDescription },
                }))).ToList();
        }

        [RelayCommand]
        private Task Share() => shareFreezeFrameAsPdfAsync();

        /// <summary>
        /// The stored freeze frames are cleared once the user agrees to the warning.
        /// </summary>
        [RelayCommand]
        private async Task ClearFreezeFrames()
        {
            if (await confirmFreezeFrameReset())
                clearFreezeFrameData();
        }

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
                if (freezeFrames.Count == 0)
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
            // The scan tool reads the frames that the vehicle stored.
            return await Task.Run(this.scanTool.FreezeFrame.ReadFreezeFrames);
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
                    report.FreezeFrames.Clear();
                    await vehicleManagementService.StoreVehicleData(Preferences.StoredDiagnosticReport,
                        StoredVehicleDataItemType.DiagnosticReport);
                }
            }

            // The cleared message is shown in every case, even without a stored report or frames.
            await appInformationService.DisplayInformationAsync(AppResources.InfoFreezeFrameDataCleared);
        }
    }
}
