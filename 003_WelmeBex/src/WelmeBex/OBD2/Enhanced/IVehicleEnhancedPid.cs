/*
 * An enhanced PID with its type, its unique id and the addresses of its module.
 */
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Enhanced
{
    public interface IVehicleEnhancedPid
    {
        PIDType PidType { get; }
        string UniqueId { get; }
        int ModuleAddress { get; }
        int ModuleExtendedAddress { get; }
    }
}
