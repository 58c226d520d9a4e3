/*
 * Names the two places product content can sit: an intermediate or a persisted directory.
 */
namespace WelmeBex.InAppPurchasing 
{
    [System.Reflection.Obfuscation (Exclude=false, ApplyToMembers=true)] 
    internal enum ProductContentLocation 
    {
        IntermediateDirectory, 

        PersistedDirectory
    }
} 
