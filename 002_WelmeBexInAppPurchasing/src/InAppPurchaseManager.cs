using System;
using System.Collections.Generic;


namespace WelmeBex.InAppPurchasing
{
	/// <summary>
	/// Event data raised when a purchase's content starts or finishes downloading.
	/// </summary>
	public class InAppPurchaseDownloadEventArgs : EventArgs
	{
		/// <summary>
		/// NoInlining keeps this constructor out of its callers, so it stays a separate frame in
		/// stack traces.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InAppPurchaseDownloadEventArgs(IDownloadInfo downloadInfo)
		{
		}
	}

	/// <summary>
	/// Event data for a download that failed, carrying the error raised.
	/// </summary>
	public class InAppPurchaseDownloadFailedEventArgs : EventArgs
	{
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InAppPurchaseDownloadFailedEventArgs(IDownloadInfo downloadInfo, Exception error)
		{
		}
	}

	/// <summary>
	/// Event data raised while purchases are checked for the given product identifiers.
	/// </summary>
	public class VerifyingPurchasesEventArgs : EventArgs
	{
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VerifyingPurchasesEventArgs(List<string> productIdentifiers)
		{
		}
	}

	/// <summary>
	/// Internal event data for a change in an add-on download.
	/// </summary>
	internal class AddOnDownloadEventArgs : EventArgs
	{
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal AddOnDownloadEventArgs(AddOnDownload download)
		{
		}
	}
}
