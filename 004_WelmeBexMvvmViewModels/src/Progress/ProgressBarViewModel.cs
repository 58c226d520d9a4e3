/*
 * Shows a titled progress bar with a status line, can be cancelled, and accepts download progress
 * through Report. UpdateProgress sets the value and asks the view to close once it reaches 100.
 * Report turns byte counts into a megabyte status line, and Cancel cancels the supplied token
 * source and then asks the view to close.
 */
namespace WelmeBex.Mvvm.ViewModels.Progress;

using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.WebServices.Http;



public partial class ProgressBarViewModel
	: ObservableViewModel, IProgressBarView, IDownloadProgressReporter
{
	private readonly CancellationTokenSource cancellationTokenSource;
	private readonly IErrorService errorService;

	private string title = string.Empty;
	private readonly bool canCancel;
	private string status = string.Empty;
	private double progress;

	public event AsyncEventHandler? CloseRequested;

	/// <summary>
	/// Returns the handler's task, or a completed task when no handler is attached.
	/// </summary>
	public Task CloseAsync() => this.CloseRequested?.Invoke( this, EventArgs.Empty ) ?? Task.CompletedTask;



	public ProgressBarViewModel( string title, string statusMessage, CancellationTokenSource cancellationTokenSource, IErrorService errorService )
	{
		this.cancellationTokenSource = cancellationTokenSource;
		this.errorService = errorService;
		this.UpdateTitle( title );
		this.UpdateStatus( statusMessage );
		// CanCancel is true unless the source's token equals a default CancellationToken.
		this.canCancel = default(CancellationToken) != this.cancellationTokenSource.Token;	// Is Cancellable
	}



	/// <summary>
	/// The progress, error and bar values as the view edits them.
	/// </summary>
	public string ProgressText { get; set; } = string.Empty;

	public string ErrorText { get; set; } = string.Empty;

	public double ProgressBarValue { get; set; }

	public string Title
	{
		get => this.title;
		private set => this.TrySetProperty( storage: ref this.title, value );
	}

	public bool CanCancel => this.canCancel;

	public string Status
	{
		get => this.status;
		private set => this.TrySetProperty( storage: ref this.status, value );
	}

	public double Progress
	{
		get => this.progress;
		private set => this.TrySetProperty( storage: ref this.progress, value );
	}



	public void UpdateTitle( string title )
	{
		this.Title = title;
	}

	public void UpdateStatus( string statusMessage )
	{
		this.Status = statusMessage;
	}

	public void UpdateProgress( double progress )
	{
		this.Progress = progress;

		// At 100 or more, CloseRequested is raised without awaiting its task; Progress is set
		// first, so the final value is already shown.
		if( progress >= 100 )
		{
			this.CloseRequested?.Invoke( this, EventArgs.Empty );
		}
	}

	public void Report( int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload )
	{
		this.UpdateProgress( progressPercentage );
		// With a total of zero, only the progress value changes and the status line is left as it
		// is.
		if( totalBytesToDownload != 0 )
		{
			var bytesRemaining = totalBytesToDownload - numberOfBytesDownloaded;
			// Byte counts are divided by 1,048,576 and always show three decimals, so 5,242,880 of
			// 10,485,760 bytes at 50 gives "(5.000 / 10.000 MB (5.000 MB Remaining) - 50%)" in an
			// en-US culture.
			var percentTextFinal = string.Create(System.Globalization.CultureInfo.CurrentCulture, $"{(((double)numberOfBytesDownloaded) / 1_048_576):#,0.##0} / {(((double)totalBytesToDownload) / 1_048_576):#,0.##0} MB ({(((double)bytesRemaining) / 1_048_576):#,0.##0} MB Remaining) - {progressPercentage:#0}%");

			this.UpdateStatus( $"({percentTextFinal})" );
		}
	}



	[RelayCommand]
	private void Cancel()
	{
		try
		{
			// If cancelling throws, no close is requested and the error is shown instead.
			this.cancellationTokenSource.Cancel();

			this.CloseRequested?.Invoke( this, EventArgs.Empty );
		}
		catch( Exception ex )
		{
			this.errorService.ShowError( ex, Resources.AppResources.CancelOperationFailure );
		}
	}
}
