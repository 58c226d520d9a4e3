/*
 * Lists the download actions or stages a download control can show.
 */
namespace WelmeBex.Mvvm.ViewModels.Settings.Extras;

public enum DownloadActionState
{
	None,
	StartDownload,
	StopDownload,
	AwaitingDownload,
	VerifyPurchase,
	Download,
	Downloading,
	Paused,
	Install
}
