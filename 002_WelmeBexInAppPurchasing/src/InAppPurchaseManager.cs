using System;
using System.Collections.Generic;


namespace WelmeBex.InAppPurchasing
{
	/// <summary>
	/// Event data raised when a purchase's content starts or finishes downloading.
	/// </summary>
	public partial class InAppPurchaseDownloadEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Event data for a download that failed, carrying the error raised.
	/// </summary>
	public partial class InAppPurchaseDownloadFailedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Event data raised while purchases are checked for the given product identifiers.
	/// </summary>
	public partial class VerifyingPurchasesEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Internal event data for a change in an add-on download.
	/// </summary>
	internal partial class AddOnDownloadEventArgs : EventArgs
	{
	}
}
