using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides the monitor status.  PID 101 specifically.
/// </summary>
public class MonitorStatus101 : MonitorStatus
{
    /// <summary>
    /// The 101 form splits out tests that PID 01 combines: catalyst and NMHC catalyst are separate
    /// here, as are secondary air and boost pressure.
    /// </summary>
    private readonly TestStatus _engineCoolingSystem;
    /// <summary>
    /// These are fixed once built, so each property always returns the same status object.
    /// </summary>
    private readonly TestStatus _catalyst;
    private readonly TestStatus _nmhcCatalyst;
    private readonly TestStatus _heatedCatalyst;
    private readonly TestStatus _noxCatalyst;
    private readonly TestStatus _secondaryAirSystem;
    private readonly TestStatus _boostPressureSystem;
    private readonly TestStatus _crankcaseVentilationSystem;
    /// <summary>
    /// VVT is a test of its own here, while in the PID 01 form it shares a status with EGR.
    /// </summary>
    private readonly TestStatus _vvtSystem;
    private readonly TestStatus _directOzoneReductionSystem;
    private readonly TestStatus _coldStartEmissionReductionSystem;
    /// <summary>
    /// This field is separate from the NOx catalyst one, even though the NOx catalyst description
    /// also mentions the adsorber.
    /// </summary>
    private readonly TestStatus _noxAdsorberSystem;
    private readonly TestStatus _otherSystem;

    /// <summary>
    /// The tests in the order of the fields: the seven shared ones (misfire, fuel system,
    /// comprehensive component, evaporative system, particulate matter filter, exhaust gas sensor,
    /// EGR) and then the thirteen of this form.
    /// </summary>
    internal MonitorStatus101(byte[] rawBytes, bool isCompressionEngine, params TestStatus[] tests)
        : base(rawBytes, isCompressionEngine, tests[0], tests[1], tests[2], tests[3], tests[4], tests[5], tests[6])
    {
        _engineCoolingSystem = tests[7];
        _catalyst = tests[8];
        _nmhcCatalyst = tests[9];
        _heatedCatalyst = tests[10];
        _noxCatalyst = tests[11];
        _secondaryAirSystem = tests[12];
        _boostPressureSystem = tests[13];
        _crankcaseVentilationSystem = tests[14];
        _vvtSystem = tests[15];
        _directOzoneReductionSystem = tests[16];
        _coldStartEmissionReductionSystem = tests[17];
        _noxAdsorberSystem = tests[18];
        _otherSystem = tests[19];
    }

    /// <summary>
    /// Gets the status of the engine cooling system tests.
    /// </summary>
    public TestStatus EngineCoolingSystem => _engineCoolingSystem;

    /// <summary>
    /// Gets the status of the catalyst tests.
    /// </summary>
    public TestStatus Catalyst => _catalyst;

    /// <summary>
    /// Gets the status of the NMHC catalyst tests.
    /// </summary>
    public TestStatus NMHCCatalyst => _nmhcCatalyst;

    /// <summary>
    /// Gets the status of the heated catalyst tests.
    /// </summary>
    public TestStatus HeatedCatalyst => _heatedCatalyst;

    /// <summary>
    /// Gets the status of the NOx catalyst/adsorber tests.
    /// </summary>
    public TestStatus NOxCatalyst => _noxCatalyst;

    /// <summary>
    /// Gets the status of the secondary air system tests.
    /// </summary>
    public TestStatus SecondaryAirSystem => _secondaryAirSystem;

    /// <summary>
    /// Gets the status of the boost pressure system tests.
    /// </summary>
    public TestStatus BoostPressureSystem => _boostPressureSystem;

    /// <summary>
    /// Gets the status of the crankcase ventilation system tests.
    /// </summary>
    public TestStatus CrankcaseVentilationSystem => _crankcaseVentilationSystem;

    /// <summary>
    /// Gets the status of the VVT system tests.
    /// </summary>
    public TestStatus VVTSystem => _vvtSystem;

    /// <summary>
    /// Gets the status of the direct ozone reduction system tests.
    /// </summary>
    public TestStatus DirectOzoneReductionSystem => _directOzoneReductionSystem;

    /// <summary>
    /// Gets the status of the cold start emission reduction system tests.
    /// </summary>
    public TestStatus ColdStartEmissionReductionSystem => _coldStartEmissionReductionSystem;

    /// <summary>
    /// Gets the status of the NOx adsorber system tests.
    /// </summary>
    public TestStatus NOxAdsorberSystem => _noxAdsorberSystem;

    /// <summary>
    /// Gets the status of the other system tests.
    /// </summary>
    public TestStatus OtherSystem => _otherSystem;

    internal override bool IsReady(ReadinessStandard standard, List<string> notReadyMonitors)
    {
        return IsReady(standard, notReadyMonitors,
            (standard.CatRequired, Catalyst),
            (standard.CatRequired, NMHCCatalyst),
            (standard.EvapRequired, EvaporativeSystem),
            (standard.SecAirRequired, SecondaryAirSystem),
            (standard.O2Required, ExhaustGasSensor),
            (standard.O2HeaterRequired, ParticulateMatterFilter),
            (standard.EGRRequired, EGRSystem));
    }

    public override List<TestStatus> GetTests()
    {
        return new List<TestStatus>
        {
            MisFire, FuelSystem, ComprehensiveComponent, EvaporativeSystem, ParticulateMatterFilter, ExhaustGasSensor, EGRSystem,
            EngineCoolingSystem, Catalyst, NMHCCatalyst, HeatedCatalyst, NOxCatalyst, SecondaryAirSystem, BoostPressureSystem,
            CrankcaseVentilationSystem, VVTSystem, DirectOzoneReductionSystem, ColdStartEmissionReductionSystem, NOxAdsorberSystem, OtherSystem
        };
    }

    public override void ToXml(XmlWriter xmlWriter, CultureInfo culture)
    {
        WriteXml(xmlWriter, culture);
    }
}
