/*
 * Shows the scan tool's connection progress. The constructor subscribes to the message log's
 * connection messages, and each message replaces Status. CloseAsync unsubscribes and then raises
 * CloseRequested. The generated Cancel command asks the scan tool to cancel and reports any
 * exception instead of letting it escape.
 */
namespace OBDFusion.Views;

using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;

public partial class ConnectionProgressViewModel : ObservableViewModel, ICloseableAsync
{
    private readonly ScanTool scantool;
    private readonly IErrorService errorService;

    private string status;

    private bool canCancel;

    [method: MethodImpl( MethodImplOptions.NoInlining )]
    public ConnectionProgressViewModel( ScanTool scantool, IErrorService errorService )
    {
        this.scantool = scantool;
        this.errorService = errorService;

        // The event now holds a reference to this view model until CloseAsync removes the handler.
        this.scantool.MessageLog.ConnectionMessageAvailable += this.MessageLog_ConnectionMessageAvailable;
    }

    public string Status
    {
        get => this.status;
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal set => this.SetProperty( ref this.status, value );
    }

    public bool CanCancel
    {
        get => this.canCancel;
        [MethodImpl( MethodImplOptions.NoInlining )]
        private set => this.SetProperty( ref this.canCancel, value );
    }

    [method: MethodImpl( MethodImplOptions.NoInlining )]
    private void MessageLog_ConnectionMessageAvailable( object sender, MessageLogEventArgs e )
    {
        // Each message overwrites the previous one, so Status shows only the latest text.
        this.Status = e.Text;
    }

    public event AsyncEventHandler? CloseRequested;

    /// <summary>
    /// Stops following the connection messages and asks the view to close.
    /// </summary>
    public Task CloseAsync()
    {
        this.scantool.MessageLog.ConnectionMessageAvailable -= this.MessageLog_ConnectionMessageAvailable;
        // With no subscribers the null-conditional gives null, so an already completed task is
        // returned.
        return this.CloseRequested?.Invoke( this, EventArgs.Empty ) ?? Task.CompletedTask;
    }

    [RelayCommand]
    [MethodImpl( MethodImplOptions.NoInlining )]
    private async Task Cancel()
    {
        try
        {
            await this.scantool.Cancel().ConfigureAwait( false );
        }
        catch ( Exception ex )
        {
            // The exception is both logged through the scan tool's logger and passed to the error
            // service for the user.
            this.scantool.Logger.Error( ex.Message );
            this.errorService.NotifyError( ex );
        }
    }
}
