/*
 * Numbers 18 in-use performance tracking counters, from 0 to 17 without gaps, and the first two
 * members have the same names and values as in InPerformanceTracker.
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(ApplyToMembers = false, Exclude = false)]
    public enum InPerformanceTrackerCompression
    {
        OBDMonitoringConditionsEncounteredCounts = 0,
        IgnitionCycleCounter = 1,
        /// <summary>
        /// From here members pair a completion count (even) with its conditions-encountered count
        /// (odd). The monitors differ from InPerformanceTracker, so EGRAndOrVVT is 12 and 13 here
        /// but 10 and 11 there, and casting a value between the two enums does not keep the counter
        /// it names.
        /// </summary>
        NMHCCatalystMonitorCompletionConditionCounts = 2,
        NMHCCatalystMonitorConditionsEncounteredCounts = 3,
        NOxCatalystMonitorCompletionConditionCounts = 4,
        NOxCatalystMonitorConditionsEncounteredCounts = 5,
        NOxAdsorberMonitorCompletionConditionCounts = 6,
        NOxAdsorberMonitorConditionsEncounteredCounts = 7,
        PMFilterMonitorCompletionConditionCounts = 8,
        PMFilterMonitorConditionsEncounteredCounts = 9,
        ExhaustGasSensorMonitorCompletionConditionCounts = 10,
        ExhaustGasSensorMonitorConditionsEncounteredCounts = 11,
        EGRAndOrVVTMonitorCompletionConditionCounts = 12,
        EGRAndOrVVTMonitorConditionsEncounteredCounts = 13,
        BoostPressureMonitorCompletionConditionCounts = 14,
        BoostPressureMonitorConditionsEncounteredCounts = 15,
        FuelMonitorCompletionConditionCounts = 16,
        FuelMonitorConditionsEncounteredCounts = 17
    }
}
