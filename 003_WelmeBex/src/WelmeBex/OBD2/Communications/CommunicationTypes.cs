/*
 * Lists why communication was lost, and whether the interface or the vehicle side lost it.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Communications
{
    [Obfuscation(Exclude = false)]
    public enum LostCommunicationReason
    {
        LinkFailure,
        UserDisconnect,
        EngineOff
    }

    [Obfuscation(Exclude = false)]
    public enum LostCommunicationSource
    {
        Interface,
        Vehicle
    }
}
