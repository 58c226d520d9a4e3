/*
 * Abstract base whose concrete subclasses must report their parameter names.
 */
using SQLite;
namespace Diagnostics
{
    public abstract class ParameterBase
    {
        public abstract string[] GetParameterNames();
        protected ParameterBase()
        {
        }
    }
}
