/*
 * Backs the contact-support form: it holds one ContactSupportInformation for the view to fill and
 * closes by raising CloseRequested, with IsCanceled telling the listener whether the form was
 * confirmed or dismissed. The OK command first checks the required fields; if any are missing, it
 * shows an alert and stays open, and otherwise it hands over to the unchecked OK command. Both
 * closing commands set IsCanceled before raising the event, and exceptions in any command go to
 * the error service instead of escaping.
 */
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Input;

using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Resources.General;

namespace WelmeBex.Mvvm.ViewModels.Support;

public partial class ContactSupportInformationViewModel : ICloseableAsync
{
    #region Fields

    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    private readonly ContactSupportInformation information;
    /// <summary>
    /// Starts false; CloseAsync leaves it untouched, so a close through that path keeps whatever
    /// value the last command set.
    /// </summary>
    private bool isCanceled = false;
    private AsyncEventHandler closeRequested = default!;

    #endregion Fields

    #region Constructors

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ContactSupportInformationViewModel(IDialogService dialogService, IErrorService errorService)
    {
        this.dialogService = dialogService;
        this.errorService = errorService;
        information = (new());
    }

    #endregion Constructors

    #region Properties

    public ContactSupportInformation Information 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => information; 
    }

    public bool IsCanceled
    {
        get => isCanceled;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private set => isCanceled = value;
    }

    #endregion Properties

    #region Events

    public event AsyncEventHandler CloseRequested {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add
        {
            closeRequested = (AsyncEventHandler)System.Delegate.Combine(closeRequested, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove
        {
            closeRequested = (AsyncEventHandler)System.Delegate.Remove(closeRequested, value);
        }
    }

    /// <summary>
    /// Raises the close event without setting IsCanceled, unlike the commands below.
    /// </summary>
    public Task CloseAsync() => closeRequested.InvokeAsync(this);

    #endregion Events

    #region Commands

    [RelayCommand]
    private async Task OKAsync()
    {
        try
        {
            if (!Information.HasRequiredInformation)
            {
                // The message is the same whatever is missing: the four property names joined with
                // commas, giving "AdapterName, VehicleBuild, VehicleCountry, ProblemDescription".
                await dialogService.DisplayOKAlert("Required Information", string.Join(", ", nameof(ContactSupportInformation.AdapterName), nameof(ContactSupportInformation.VehicleBuild), nameof(ContactSupportInformation.VehicleCountry), nameof(ContactSupportInformation.ProblemDescription)));
                // Returns without raising CloseRequested, so the form stays open to be completed.
                return;
            }
            // Runs through the generated command, so that method's own try/catch and IsCanceled
            // reset apply; the argument is ignored because the method takes no parameter.
            await OKWithoutRequiredInformationCheckCommand.ExecuteAsync(new());
        }
        catch (System.Exception ex)
        {
            // The Task from ShowError is discarded, so the command ends without waiting for the
            // error display; the dotted string names the failing command.
            _ = errorService.ShowError(ex, $"{nameof(WelmeBex)}.{nameof(WelmeBex.Mvvm)}.{nameof(ViewModels)}.{nameof(ViewModels.Support)}.{nameof(ContactSupportInformationViewModel)}.{nameof(OKAsync)}.{nameof(RelayCommand)}.{nameof(OKCommand)}");
        }
    }

    [RelayCommand]
    private async Task OKWithoutRequiredInformationCheckAsync()
    {
        try
        {
            // Set before raising the event so handlers read the form as confirmed.
            IsCanceled = false;

            await closeRequested.InvokeAsync(this);
        }
        catch (System.Exception ex)
        {
            _ = errorService.ShowError(ex, $"{nameof(WelmeBex)}.{nameof(WelmeBex.Mvvm)}.{nameof(ViewModels)}.{nameof(ViewModels.Support)}.{nameof(ContactSupportInformationViewModel)}.{nameof(OKWithoutRequiredInformationCheckAsync)}.{nameof(RelayCommand)}.{nameof(OKWithoutRequiredInformationCheckCommand)}");
        }
    }


    [RelayCommand]
    private async Task CancelAsync()
    {
        try
        {
            // Set before raising so handlers reading IsCanceled see the dismissal.
            IsCanceled = (true);
            await closeRequested.InvokeAsync(this);
        }
        catch (System.Exception ex)
        {
            _ = errorService.ShowError(ex, $"{nameof(WelmeBex)}.{nameof(WelmeBex.Mvvm)}.{nameof(ViewModels)}.{nameof(ViewModels.Support)}.{nameof(ContactSupportInformationViewModel)}.{nameof(CancelAsync)}.{nameof(RelayCommand)}.{nameof(CancelCommand)}");
        }
    }

    #endregion
}
