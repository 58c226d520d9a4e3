/*
 * Steps of verifying a connection, from waiting through a scan's outcome.
 */
namespace WelmeBex.Mvvm.ViewModels.Setup;

internal enum ConnectionVerificationState
{
	Waiting,
	ReadyToScan,
	ScanSuccess,
	ScanNoSuccess,
	ScanCompleteWithIssues
}
