/*
 * Names the two kinds of log file: CSV and recorded data.
 */
namespace WelmeBex.Mvvm.ViewModels.Logs;

public enum LogFileType
{
	CSV,
	RecordedData
}
