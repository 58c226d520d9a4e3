using WelmeBex.Enhanced.Ford.Tables;

namespace WelmeBex.OBD2.Enhanced.Ford
{
    /// <summary>
    /// Ford module that carries the MDX data used to describe it.
    /// </summary>
    public class FordEnhancedModule : EnhancedModule
    {
        ModuleMdx moduleMdx;

        internal ModuleMdx ModuleMdx
        {
            get { return moduleMdx; }
            set { moduleMdx = value; }
        }
    }
}
