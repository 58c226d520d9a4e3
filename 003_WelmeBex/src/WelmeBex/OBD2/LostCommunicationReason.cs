/*
 * Reasons communication can be lost; LinkFailure is zero, the default value.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  public enum LostCommunicationReason
  {
    LinkFailure,
    UserDisconnect,
    EngineOff,
  }
}
