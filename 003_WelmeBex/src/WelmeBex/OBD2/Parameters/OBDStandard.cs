/*
 * Codes for the OBD standard a vehicle reports. Each member's value is the code byte, and its
 * Description attribute holds the text shown for it. The values are whole codes, not bit flags.
 */
using WelmeBex.Resources.General;
using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.OBD2.Parameters
{
    [Obfuscation(Exclude = false, ApplyToMembers = false)]
    public enum OBDStandard
    {
        /// <summary>
        /// Value 0, so this is also default(OBDStandard).
        /// </summary>
        [Description("Unknown")]
        Unknown = 0x00,

        [Description("OBD II (California ARB)")]
        OBD2Carb = 0x01,

        [Description("OBD (Federal EPA)")]
        OBDEPA = 0x02,

        [Description("OBD and OBD II")]
        OBDAndOBD2 = 0x03,

        [Description("OBD I")]
        OBD1 = 0x04,

        /// <summary>
        /// Combinations are separate codes, not OR-ed bits: OBD1 | OBD2Carb is 0x04 | 0x01 = 0x05,
        /// which is this member, not a mix of the two.
        /// </summary>
        [Description("Not OBD compliant")]
        NOOBD = 0x05,

        [Description("EOBD")]
        EOBD = 0x06,

        [Description("EOBD and OBD II")]
        EOBDAndOBD2 = 0x07,

        [Description("EOBD and OBD")]
        EOBDAndOBD = 0x08,

        [Description("EOBD, OBD and OBD II")]
        EOBDOBDAndOBD2 = 0x09,

        /// <summary>
        /// The Japanese codes 0x0A to 0x0D each pair JOBD with a different set of standards, one
        /// code per combination.
        /// </summary>
        [Description("JOBD")]
        JOBD = 0x0A,

        [Description("JOBD and OBD II")]
        JOBDAndOBD2 = 0x0B,

        [Description("JOBD and EOBD")]
        JOBDAndEOBD = 0x0C,

        [Description("JOBD, EOBD and OBD II")]
        JOBDEOBDAndOBD2 = 0x0D,

        [Description("OBD, EOBD and KOBD")]
        OBDEOBDAndKOBD = 0x0E,

        [Description("OBD, OBD II, EOBD and KOBD")]
        OBDOBDIIEOBDAndKOBD = 0x0F,

        /// <summary>
        /// Values jump here from 0x0F to 0x11. No member has 0x10, so casting that byte gives an
        /// unnamed value for which Enum.IsDefined returns false.
        /// </summary>
        [Description("Engine Manufacturer Diagnostics (EMD)")]
        EMD = 0x11,

        [Description("Engine Manufacturer Diagnostics Enhanced (EMD+)")]
        EMDPlus = 0x12,

        [Description("Heavy Duty On-Board Diagnostics (Child/Partial)")]
        HDOBDC = 0x13,

        [Description("Heavy Duty On-Board Diagnostics")]
        HDOBD = 0x14,

        [Description("World Wide Harmonized OBD")]
        WWHOBD = 0x15,

        /// <summary>
        /// No member has 0x16 either; the heavy duty Euro codes resume at 0x17.
        /// </summary>
        [Description("Heavy Duty Euro OBD Stage I without NOx Control")]
        HDEOBD1 = 0x17,

        [Description("Heavy Duty Euro OBD Stage I with NOx Control")]
        HDEOBD1N = 0x18,

        [Description("Heavy Duty Euro OBD Stage II without NOx Control")]
        HDEOBD2 = 0x19,

        [Description("Heavy Duty Euro OBD Stage II with NOx Control")]
        HDEOBD2N = 0x1A,

        [Description("Heavy Duty ZEV")]
        HDZEV = 0x1B,

        [Description("Brazil OBD Phase 1")]
        OBDBR1 = 0x1C,

        [Description("Brazil OBD Phase 2 and Phase 2+")]
        OBDBR2 = 0x1D,

        /// <summary>
        /// Korean OBD appears alone here at 0x1E, and in combination with other standards at 0x0E
        /// and 0x0F.
        /// </summary>
        [Description("Korean OBD")]
        KOBD = 0x1E,

        [Description("India BS4 OBD I")]
        IndiaBS4OBD1 = 0x1F,

        [Description("India BS4 OBD II")]
        IndiaBS4OBD2 = 0x20,

        /// <summary>
        /// Named HDEOBDVI although its description reads Euro VI; code that shows text should read
        /// the Description attribute, not the member name.
        /// </summary>
        [Description("Euro VI")]
        HDEOBDVI = 0x21,

        [Description("OBD, OBD II and HD OBD")]
        OBDOBDIIAndHDOBD = 0x22,

        [Description("Brazil OBD Phase 3")]
        BrazilOBDPhase3 = 0x23,

        [Description("Motorcycle, Euro OBD-I")]
        MotorcycleEuroOBDI = 0x24,

        [Description("Motorcycle, Euro OBD-II")]
        MotorcycleEuroOBDII = 0x25,

        [Description("Motorcycle, China OBD-I")]
        MotorcycleChinaOBDI = 0x26,

        [Description("Motorcycle, Taiwan OBD-I")]
        MotorcycleTaiwanOBDI = 0x27,

        [Description("Motorcycle, Japan OBD-I")]
        MotorcycleJapanOBDI = 0x28,

        [Description("China Nationwide Stage 6")]
        ChinaNationwideStage6 = 0x29,

        [Description("Brazil OBD Diesel")]
        BrazilOBDDiesel = 0x2A,

        [Description("China Heavy Duty VI")]
        ChinaHeavyDutyVI = 0x2B,

        [Description("India BS6 OBD I")]
        IndiaBS6OBD1 = 0x2C,

        [Description("India BS6 OBD II")]
        IndiaBS6OBD2 = 0x2D,

        [Description("India BSVI HD OBD")]
        IndiaBSVIHDOBD = 0x2E,

        /// <summary>
        /// The Brazil codes are not contiguous: they are 0x1C, 0x1D, 0x23, 0x2A and 0x2F.
        /// </summary>
        [Description("Brazil OBD Phase 8")]
        BrazilOBDPhase8 = 0x2F,

        [Description("Japan Heavy Duty OBD-II")]
        JapanHeavyDutyOBD2 = 0x30,

        [Description("Korea Heavy Duty OBD-II")]
        KoreaHeavyDutyOBD2 = 0x31,

        [Description("China Off-Road IV OBD")]
        ChinaOffRoadIVOBD = 0x32,

        /// <summary>
        /// Together with 0x38, this is one of the zero-emission codes that follow HDZEV at 0x1B.
        /// </summary>
        [Description("Light Duty ZEV, ACC-II")]
        LightDutyZEVACCII = 0x33,

        [Description("Motorcycle, Japan OBD-II")]
        MotorcycleJapanOBD2 = 0x34,

        [Description("Motorcycle, California (CARB) OBD")]
        MotorcycleCaliforniaCARBOBD = 0x35,

        [Description("Motorcycle, Federal (EPA) OBD")]
        MotorcycleFederalEPAOBD = 0x36,

        [Description("Motorcycle, 50-State (CARB & EPA) OBD")]
        Motorcycle50StateCARBAndEPAOBD = 0x37,

        /// <summary>
        /// Highest code, 0x38; a byte above it has no member.
        /// </summary>
        [Description("Heavy Duty ZEV, CARB ZEP")]
        HeavyDutyZEVCARBZEP = 0x38
    }
}
