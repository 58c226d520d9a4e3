/*
 * Declares one yes/no check of whether a product identifier uses a shared database.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing 
{
    public interface ISharedDatabaseVerifier 
    {
        [MethodImpl(MethodImplOptions.NoInlining)] bool DoesProductIdentifierUseSharedDatabase(string productIdentifier); 
    }
} 
