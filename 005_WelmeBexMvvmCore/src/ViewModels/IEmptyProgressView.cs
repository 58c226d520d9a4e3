namespace WelmeBex.Mvvm.Core.ViewModels
{
	/// <summary>
	/// A view that shows a progress indicator with a text while its content is being read.
	/// </summary>
	public interface IEmptyProgressView
	{
		bool IsInProgress { get; }

		string? ProgressText { get; }
	}
}
