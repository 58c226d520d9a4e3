/*
 * Enumerations that classify diagnostic trouble codes: the system area a code belongs to, a status
 * byte whose bits combine, and a simpler one-value status such as stored or pending.
 */
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2.TroubleCodes
{
    [System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum TroubleCodeType
    {
        None                    = 0x00,

        PowerTrain              = 0x01,

        Body                    = 0x02,

        Chassis                 = 0x03,

        Network                 = 0x04,

        /// <summary>
        /// Marks a generic OBD-II code when one is built; the code's own type is then read from its
        /// bytes.
        /// </summary>
        OBD2                    = 0x05,
    };

    /// <summary>
    /// Each member is one bit of a status byte, so a status is their bitwise OR; for example 0x09
    /// reads as TestFailed plus ConfirmedDTC, and None means no bit is set.
    /// </summary>
    [System.Flags]
    [System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum UDSTroubleCodeStatus
    {
        [GeneralResourcefulDescription(StringsKeys.None)]

        None                                            = 0x00,
        TestFailed                                      = 0x01,
        TestFailedThisOperationCycle                    = 0x02,
        PendingDTC                                      = 0x04,
        ConfirmedDTC                                    = 0x08,
        TestNotCompletedSinceLastClear                  = 0x10,
        TestFailedSinceLastClear                        = 0x20,
        TestNotCompletedThisOperationCycle              = 0x40,
        WarningIndicatorRequested                       = 0x80,
    };

    /// <summary>
    /// One status per code rather than a bit set; None marks an undefined status.
    /// </summary>
    [System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum TroubleCodeStatus
    {
        None,                       // Undefined
        Stored,
        Pending,
        Permanent,
        Historical,
        Current
    }
}
