/*
 * A vehicle message that carries the unique id of a user PID.
 */
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Messages
{
    class UserPidMessage : VehicleMessage
    {
        readonly UniqueId uniqueId;
    }
}
