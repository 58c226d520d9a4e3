/*
 * Keeps the English text for each of the eight bits of a UDS status byte, declared in the same
 * order as the flags of UDSTroubleCodeStatus, from 0x01 up to 0x80.
 */
namespace WelmeBex.OBD2.TroubleCodes;

/// <summary>
/// Texts of the UDS trouble code status bits (ISO 14229-1), bit 0 first.
/// </summary>
internal static class UDSTroubleCodeConstants
{
    internal const string TestFailedDescription = "Test failed";
    internal const string TestFailedThisOperationCycleDescription = "Test failed this operation cycle";
    internal const string PendingDiagnosticTroubleCodeDescription = "Pending DTC";
    internal const string ConfirmedDiagnosticTroubleCodeDescription = "Confirmed DTC";
    internal const string TestNotCompletedSinceLastClearDescription = "Test not completed since last clear";
    internal const string TestFailedSinceLastClearDescription = "Test failed since last clear";
    internal const string TestNotCompletedThisOperationCycleDescription = "Test not completed this operation cycle";
    /// <summary>
    /// Text for 0x80; there is no text here for the zero status None.
    /// </summary>
    internal const string WarningIndicatorRequestedDescription = "Warning indicator requested";
}
