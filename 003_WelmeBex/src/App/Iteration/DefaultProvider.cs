/*
 * Defines DefaultProvider, a stateless type that only code in its assembly can create.
 */
namespace App.Iteration
{
    public class DefaultProvider
    {
        internal DefaultProvider()
        {
        }
    }
}
