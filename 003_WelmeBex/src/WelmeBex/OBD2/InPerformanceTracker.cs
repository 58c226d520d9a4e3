/*
 * Numbers 28 in-use performance tracking counters, from 0 to 27 without gaps. The first two are
 * general counters for monitoring conditions encountered and for ignition cycles, and the rest
 * come in monitor and bank pairs.
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(ApplyToMembers = false, Exclude = false)]
    public enum InPerformanceTracker
    {
        OBDMonitoringConditionsEncounteredCounts = 0,
        IgnitionCycleCounter = 1,
        /// <summary>
        /// From here each even value is a completion count and the next odd value is its
        /// conditions-encountered count, so CatalystMonitorCompletionCountsBank1 is 2 and its
        /// partner is 3. For any even member from 2 up, value | 1 gives its partner.
        /// </summary>
        CatalystMonitorCompletionCountsBank1 = 2,
        CatalystMonitorConditionsEncounteredCountsBank1 = 3,
        CatalystMonitorCompletionCountsBank2 = 4,
        CatalystMonitorConditionsEncounteredCountsBank2 = 5,
        O2SensorMonitorCompletionCountsBank1 = 6,
        O2SensorMonitorConditionsEncounteredCountsBank1 = 7,
        O2SensorMonitorCompletionCountsBank2 = 8,
        O2SensorMonitorConditionsEncounteredCountsBank2 = 9,
        EGRAndOrVVTMonitorCompletionConditionCounts = 10,
        EGRAndOrVVTMonitorConditionsEncounteredCounts = 11,
        AIRMonitorCompletionConditionCountsSecondaryAir = 12,
        AIRMonitorConditionsEncounteredCountsSecondaryAir = 13,
        EVAPMonitorCompletionConditionCounts = 14,
        EVAPMonitorConditionsEncounteredCounts = 15,
        SecondaryO2SensorMonitorCompletionCountsBank1 = 16,
        SecondaryO2SensorMonitorConditionsEncounteredCountsBank1 = 17,
        SecondaryO2SensorMonitorCompletionCountsBank2 = 18,
        SecondaryO2SensorMonitorConditionsEncounteredCountsBank2 = 19,
        AirFuelRatioImbalanceMonitorCompletionCountsBank1 = 20,
        AirFuelRatioImbalanceMonitorConditionsEncounteredCountsBank1 = 21,
        AirFuelRatioImbalanceMonitorCompletionCountsBank2 = 22,
        AirFuelRatioImbalanceMonitorConditionsEncounteredCountsBank2 = 23,
        ParticulateFilterMonitorCompletionCountsBank1 = 24,
        ParticulateFilterMonitorConditionsEncounteredCountsBank1 = 25,
        ParticulateFilterMonitorCompletionCountsBank2 = 26,
        ParticulateFilterMonitorConditionsEncounteredCountsBank2 = 27
    }
}
