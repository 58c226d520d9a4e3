/*
 * Fuel system status values in flag style: every member except Unknown is one distinct bit from 1
 * to 128, so several can be OR-ed into one value.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Parameters
{
    [Obfuscation(Exclude = false, ApplyToMembers = false)]
    public enum FuelSystemStatus
    {
        /// <summary>
        /// Zero, which is also the enum's default value.
        /// </summary>
        Unknown = 0,

        OpenLoopInSufficientConditions = 1,

        ClosedLoopNormalSensorFeedback = 1 << 1,

        OpenLoopDueToDrivingConditions = 1 << 2,

        OpenLoopDueToSystemFailure = 1 << 3,

        ClosedLoopWithSystemFeedbackFault = 1 << 4,

        OpenLoopInSufficientConditionsBank2 = 1 << 5,

        OpenLoopDueToDrivingConditionsBank2 = 1 << 6,

        OpenLoopDueToSystemFailureBank2 = 1 << 7
    }
}
