/*
 * Lists the states a purchase or download button can show.
 */
namespace WelmeBex.Mvvm.ViewModels.Settings.Extras;

public enum BuyButtonState
{
	ShowPrice,
	Buy,
	Purchasing,
	Download,
	Update,
	Downloading,
	Verifying,
	VerifyFailed,
	Purchased,
	Pending,
	None,
	Ready,
	Blocked
}
