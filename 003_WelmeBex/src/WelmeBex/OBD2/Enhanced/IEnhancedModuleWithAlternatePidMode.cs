/*
 * Lets a module report whether it has an alternate PID mode and switch that mode on.
 */
namespace WelmeBex.OBD2.Enhanced
{
    public interface IEnhancedModuleWithAlternatePidMode
    {
        bool UseAlternatePidMode { set; }
        bool HasAlternatePidMode { get; }
    }
}
