/*
 * Exception raised for failed in-app purchases, carrying an ErrorTitle property.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing;

public class InAppPurchaseFailedException : Exception
{
	private readonly string errorTitle;

	public string ErrorTitle
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
