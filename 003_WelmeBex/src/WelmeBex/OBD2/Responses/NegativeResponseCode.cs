/*
 * Negative response codes an ECU can send back in place of a normal reply, keyed by their one-byte
 * value.
 */
namespace WelmeBex.OBD2.Responses
{
    [System.Reflection.Obfuscation(Exclude = false)]
    enum NegativeResponseCode
    {
        GeneralReject = 0x10,
        ServiceNotSupported = 0x11,
        SubFunctionNotSupported_InvalidFormat = 0x12,
        Busy_RepeatRequest = 0x21,
        ConditionsNotCorrectOrRequestSequenceError = 0x22,
        RequestCorrectlyReceived_ResponsePending = 0x78,
    }
}
