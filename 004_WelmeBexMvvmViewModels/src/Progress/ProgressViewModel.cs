/*
 * Holds a status message for a progress view that can be changed while work runs, plus the text
 * the user types at the prompt. CloseAsync raises CloseRequested and returns the handler's task,
 * or a completed task when no handler is attached.
 */
namespace WelmeBex.Mvvm.ViewModels.Progress;

using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;



public class ProgressViewModel
	: ObservableViewModel, IProgressView
{
	private readonly IErrorService errorService;
	private string status = string.Empty;

	public event AsyncEventHandler? CloseRequested;

	public Task CloseAsync() => this.CloseRequested?.Invoke( this, EventArgs.Empty ) ?? Task.CompletedTask;



	public ProgressViewModel( string statusMessage, IErrorService errorService )
	{
		this.errorService = errorService;
		this.UpdateStatus( statusMessage );
	}



	/// <summary>
	/// The text the user types at the prompt.
	/// </summary>
	public string PromptText { get; set; } = string.Empty;

	public string Status
	{
		get => this.status;
		private set => this.TrySetProperty( storage: ref this.status, value );
	}



	public void UpdateStatus( string statusMessage )
	{
		this.Status = statusMessage;
	}
}
