using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Utilities;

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

            await OnItemSelectedAsync(row);
        }

        /// <summary>
        /// Opens the details of the selected row; rows without details open nothing.
        /// </summary>
        protected virtual Task OnItemSelectedAsync(NameDetailsImageRow row) => Task.CompletedTask;

        /// <summary>
        /// The groups and rows shown, under the title, as a PDF offered to the platform's share
        /// sheet, which sends it by e-mail or text or to a printer.
        /// </summary>
        protected async Task shareToolDataAsPdfAsync(string title)
        {
            string file = Path.Combine(Path.GetTempPath(), string.Join("_", title.Split(Path.GetInvalidFileNameChars())) + ".pdf");
            await File.WriteAllBytesAsync(file, PdfText.FromLines(Items.SelectMany(group => group.Select(row => $"{row.Name}  {row.Details}").Prepend(group.Name)).Prepend(title)));
            await dialogService.DisplayFileShareDialog(title, file);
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
                // ExecuteAsync runs whatever CanExecute says, so CanRefresh is asked first.
                if (RefreshCommand.CanExecute(null))
                    await RefreshCommand.ExecuteAsync(null);
            });
        }
    }
}
