/*
 * Declares per-product queries, each keyed by a product identifier string: whether content exists,
 * which content version is current, whether a newer download version is available, and whether the
 * product was purchased or its purchase verification failed.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing 
{
    public interface IProductInformationProvider  
    {
        [MethodImpl(MethodImplOptions.NoInlining)] bool IsNewContentVersionAvailable(string productIdentifier, string downloadContentVersion);

        [MethodImpl(MethodImplOptions.NoInlining)] string GetCurrentContentVersion(string productIdentifier);

        [MethodImpl(MethodImplOptions.NoInlining)] bool DoesContentExistForProduct(string productIdentifier);

        [MethodImpl(MethodImplOptions.NoInlining)] bool WasProductPurchased(string productIdentifier);

        [MethodImpl(MethodImplOptions.NoInlining)] bool DidProductPurchaseVerificationFail(string productIdentifier);
    }
} 
