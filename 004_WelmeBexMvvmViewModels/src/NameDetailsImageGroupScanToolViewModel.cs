using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.AppCore.UI.Models;
using WelmeBex.Core.Exceptions;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using static WelmeBex.Resources.StringRes;

namespace WelmeBex.Mvvm.ViewModels
{
    public abstract partial class NameDetailsImageGroupScanToolViewModel : ScanToolViewModel<NameDetailsImageGroup>, INameDetailsImageGroupedViewModel
    {
        protected NameDetailsImageGroupScanToolViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService) : base(scanTool, dialogService, errorService, mainThreadService)
        {
        }

        [RelayCommand]
        private async Task ItemSelectedAsync(NameDetailsImageRow? row)
        {
            if (row is null)
            {
                return;
            }

            // Extended-PID codes open the details screen as a modal; every other code uses a
            // normal push with no navigation parameters.
            bool shouldPresentModal = WelmeBex.OBD2.OBD2.IsExtendedPIDOBDIICode(row.Tag.Code);
            IDictionary<object, object?>? navParms = null;
            if (shouldPresentModal)
            {
                navParms = new Dictionary<object, object?>();
                navParms.Add(NavParmKeyName.IsModal, true);
            }

            _ = await NavService.GotoAsync<NameDetailsImageViewModel>(navParms, row);
        }

        protected override void AfterOnPageAppearing(bool didRefresh)
        {
            // Skips the reload when items are already shown and the base did not just refresh, so
            // returning to the page keeps the current list.
            if (Items.Count > 0 && !didRefresh)
            {
                return;
            }

            // Queued on the main thread so the refresh runs after the appearing callback has
            // returned.
            mainThreadService.BeginInvokeOnMainThread(async () =>
            {
                await RefreshCommand.ExecuteAsync(null);
            });
        }
    }
}
