using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities;
using AppResources = WelmeBex.Resources.AppResources;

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
            get => false;
            set { }
        }

        #endregion

        public FreezeFrameViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService)
            : base(scanTool, dialogService, errorService, mainThreadService)
        {
        }

        protected override Task RefreshCore() => performReadFreezeFrameAsync();

        async Task performReadFreezeFrameAsync()
        {
            var freezeFrames = await readFreezeFrameDataAsync();
            displayFreezeFrames(freezeFrames);

            // The user is told only when the read returned no frames.
            if (!freezeFrames.HasFrames)
                await dialogService.DisplayOKAlert(AppResources.TitleFreezeFrame, AppResources.InfoNoFreezeFrames);
        }

        /// <summary>
        /// One group per frame, named after the code that stored it, with a row per value.
        /// </summary>
        void displayFreezeFrames(FreezeFrames freezeFrames)
        {
            Items = freezeFrames.Frames.Select(frame => new NameDetailsImageGroup(
                $"{frame.TroubleCode?.Code} {frame.TroubleCode?.Description}",
                frame.Data.SelectMany(result => result).Select(response => new NameDetailsImageRow
                {
                    Name = response.PID.ShortDescription,
                    Details = response switch { PIDResponse value => $"{value.Value} {value.UnitName}", TroubleCodePIDResponse code => code.TroubleCode?.Code, _ => response.ValueDescription },
                }))).ToList();
        }

        /// <summary>
        /// Read and return the FreezeFrame data.
        /// </summary>
        /// <returns>FreezeFrame data</returns>
        async Task<FreezeFrames> readFreezeFrameDataAsync()
        {
            return await Task.Run(scanTool.FreezeFrame.ReadFreezeFrames);
        }
    }
}
