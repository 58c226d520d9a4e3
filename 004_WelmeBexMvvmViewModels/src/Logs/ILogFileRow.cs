namespace WelmeBex.Mvvm.ViewModels.Logs;

/// <summary>
/// One row in a log file list, with a name, details and an in-progress flag.
/// </summary>
public interface ILogFileRow
{
	string Name { get; }

	/// <summary>
	/// The path of the log file.
	/// </summary>
	string FileName { get; }

	string Details { get; }

	bool IsInProgress { get; }
}
