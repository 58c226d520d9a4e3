/*
 * Negative response codes an ECU can send, valued as in the UDS and KWP2000 diagnostic standards.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  internal enum NegativeResponseCode
  {
    GeneralReject = 0x10,
    ServiceNotSupported = 0x11,
    SubFunctionNotSupported_InvalidFormat = 0x12,
    Busy_RepeatRequest = 0x21,
    ConditionsNotCorrectOrRequestSequenceError = 0x22,
    RequestCorrectlyReceived_ResponsePending = 0x78
  }
}
