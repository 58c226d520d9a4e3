/*
 * Names and display descriptions for the OBD standard byte from PID 1C; every value is explicit,
 * so a response byte casts straight to its member and the Description attribute supplies the
 * display text.
 */
using System.ComponentModel;

using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  /// <summary>
  /// Meaning of OBD_COMPLIANCE PID (PID 1C) response bytes.
  /// </summary>
  [Obfuscate]
  public enum OBDStandard
  {
    /// <summary>
    /// Unknown is 0 and so the default; a byte with no listed value, such as 16, 22, 27 or anything
    /// above 42, casts to an unnamed value with no description.
    /// </summary>
    [Description("Unknown")]
    Unknown = 0,
    [Description("OBD II (California ARB)")]
    OBD2Carb = 1,
    [Description("OBD (Federal EPA)")]
    OBDEPA = 2,
    [Description("OBD and OBD II")]
    OBDAndOBD2 = 3,
    [Description("OBD I")]
    OBD1 = 4,
    [Description("Not OBD compliant")]
    NOOBD = 5,
    [Description("EOBD")]
    EOBD = 6,
    [Description("EOBD and OBD II")]
    EOBDAndOBD2 = 7,
    [Description("EOBD and OBD")]
    EOBDAndOBD = 8,
    [Description("EOBD, OBD and OBD II")]
    EOBDOBDAndOBD2 = 9,
    [Description("JOBD")]
    JOBD = 10,
    [Description("JOBD and OBD II")]
    JOBDAndOBD2 = 11,
    [Description("JOBD and EOBD")]
    JOBDAndEOBD = 12,
    [Description("JOBD, EOBD and OBD II")]
    JOBDEOBDAndOBD2 = 13,
    [Description("OBD, EOBD and KOBD")]
    OBDEOBDAndKOBD = 14,
    [Description("OBD, OBD II, EOBD and KOBD")]
    OBDOBDIIEOBDAndKOBD = 15,
    /// <summary>
    /// Value 16 is skipped here, so EMD starts at 17 rather than following 15.
    /// </summary>
    [Description("Engine Manufacturer Diagnostics (EMD)")]
    EMD = 17,
    [Description("Engine Manufacturer Diagnostics Enhanced (EMD+)")]
    EMDPlus = 18,
    [Description("Heavy Duty On-Board Diagnostics (Child/Partial)")]
    HDOBDC = 19,
    [Description("Heavy Duty On-Board Diagnostics")]
    HDOBD = 20,
    [Description("World Wide Harmonized OBD")]
    WWHOBD = 21,
    /// <summary>
    /// 22 is skipped, so the heavy-duty Euro stage values begin at 23.
    /// </summary>
    [Description("Heavy Duty Euro OBD Stage I without NOx Control")]
    HDEOBD1 = 23,
    [Description("Heavy Duty Euro OBD Stage I with NOx Control")]
    HDEOBD1N = 24,
    [Description("Heavy Duty Euro OBD Stage II without NOx Control")]
    HDEOBD2 = 25,
    [Description("Heavy Duty Euro OBD Stage II with NOx Control")]
    HDEOBD2N = 26,
    /// <summary>
    /// 27 is skipped before the Brazil values; keep these numbers fixed, since each must equal the
    /// byte a vehicle reports.
    /// </summary>
    [Description("Brazil OBD Phase 1")]
    OBDBR1 = 28,
    [Description("Brazil OBD Phase 2 and Phase 2+")]
    OBDBR2 = 29,
    [Description("Korean OBD")]
    KOBD = 30,
    [Description("India OBD I")]
    IOBD1 = 31,
    [Description("India OBD II")]
    IOBD2 = 32,
    [Description("Euro VI")]
    HDEOBDVI = 33,
    [Description("OBD, OBD II and HD OBD")]
    OBDOBDIIAndHDOBD = 34,
    [Description("Brazil OBD Phase 3")]
    BrazilOBDPhase3 = 35,
    [Description("Motorcycle, Euro OBD-I")]
    MotorcycleEuroOBDI = 36,
    [Description("Motorcycle, Euro OBD-II")]
    MotorcycleEuroOBDII = 37,
    [Description("Motorcycle, China OBD-I")]
    MotorcycleChinaOBDI = 38,
    [Description("Motorcycle, Taiwan OBD-I")]
    MotorcycleTaiwanOBDI = 39,
    [Description("Motorcycle, Japan OBD-I")]
    MotorcycleJapanOBDI = 40,
    [Description("China Nationwide Stage 6")]
    ChinaNationwideStage6 = 41,
    /// <summary>
    /// 42 is the highest listed value; a new standard needs its own explicit number.
    /// </summary>
    [Description("Brazil OBD Diesel")]
    BrazilOBDDiesel = 42
  }
}
