using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides the monitor status.  PID 01 specifically.
/// </summary>
public class MonitorStatus01 : MonitorStatus
{
    /// <summary>
    /// These four tests exist only in the PID 01 form, and the three aliases below map onto the
    /// shared base fields.
    /// </summary>
    private readonly TestStatus _catalystOrNMHCCatalyst;
    private readonly TestStatus _heatedCatalystOrNOxAftertreatment;
    private readonly TestStatus _secondaryAirOrBoostPressureSystem;
    private readonly TestStatus _gasolineParticulateFilter;

    /// <summary>
    /// Decodes the four data bytes of Service 01 PID 01 (or PID 41) per SAE J1979: byte B holds the
    /// continuous tests (bits 0-2 supported, 4-6 incomplete) and, in bit 3, whether the engine is a
    /// compression engine; bytes C and D the engine's other tests, supported and incomplete, whose
    /// names depend on the engine type.
    /// </summary>
    internal MonitorStatus01(byte[] data)
        : this(data, (data[1] & 0x08) != 0)
    {
    }

    private MonitorStatus01(byte[] data, bool isCompression)
        : base(data, isCompression,
            Test("Misfire", data[1], (byte)(data[1] >> 4), 0, false),
            Test("Fuel System", data[1], (byte)(data[1] >> 4), 1, false),
            Test("Comprehensive Component", data[1], (byte)(data[1] >> 4), 2, false),
            Test("Evaporative System", isCompression ? (byte)0 : data[2], data[3], 2, true),
            Test(isCompression ? "PM Filter" : "Oxygen Sensor Heater", data[2], data[3], 6, true),
            Test(isCompression ? "Exhaust Gas Sensor" : "Oxygen Sensor", data[2], data[3], 5, true),
            Test("EGR/VVT System", data[2], data[3], 7, true))
    {
        _catalystOrNMHCCatalyst = Test(isCompression ? "NMHC Catalyst" : "Catalyst", data[2], data[3], 0, true);
        _heatedCatalystOrNOxAftertreatment = Test(isCompression ? "NOx/SCR Aftertreatment" : "Heated Catalyst", data[2], data[3], 1, true);
        _secondaryAirOrBoostPressureSystem = Test(isCompression ? "Boost Pressure" : "Secondary Air System", data[2], data[3], 3, true);
        _gasolineParticulateFilter = Test("Gasoline Particulate Filter", isCompression ? (byte)0 : data[2], data[3], 4, true);
    }

    /// <summary>
    /// Gets the status of the catalyst or NMHC catalyst tests.
    /// </summary>
    public TestStatus CatalystOrNMHCCatalyst => _catalystOrNMHCCatalyst;

    /// <summary>
    /// Gets the status of the heated catalyst or NOx aftertreatment tests.
    /// </summary>
    public TestStatus HeatedCatalystOrNOxAftertreatment => _heatedCatalystOrNOxAftertreatment;

    /// <summary>
    /// Gets the status of the secondary air or boost pressure system tests.
    /// </summary>
    public TestStatus SecondaryAirOrBoostPressureSystem => _secondaryAirOrBoostPressureSystem;

    /// <summary>
    /// Gets the status of the gasoline particulate filter tests.
    /// </summary>
    public TestStatus GasolineParticulateFilter => _gasolineParticulateFilter;

    /// <summary>
    /// Gets the status of the oxygen sensor tests.
    /// </summary>
    public TestStatus OxygenSensor => ExhaustGasSensor;

    /// <summary>
    /// Gets the status of the oxygen sensor heater or PM filter monitoring tests.
    /// </summary>
    public TestStatus OxygenSensorHeaterOrPMFilterMonitoring => ParticulateMatterFilter;

    /// <summary>
    /// Gets the status of the EGR and/or VVT system tests.
    /// </summary>
    public TestStatus EGRAndOrVVTSystem => EGRSystem;

    internal override bool IsReady(ReadinessStandard standard, List<string> notReadyMonitors)
    {
        return IsReady(standard, notReadyMonitors,
            (standard.CatRequired, CatalystOrNMHCCatalyst),
            (standard.EvapRequired, EvaporativeSystem),
            (standard.SecAirRequired, SecondaryAirOrBoostPressureSystem),
            (standard.O2Required, OxygenSensor),
            (standard.O2HeaterRequired, OxygenSensorHeaterOrPMFilterMonitoring),
            (standard.EGRRequired, EGRAndOrVVTSystem));
    }

    public override List<TestStatus> GetTests()
    {
        return new List<TestStatus>
        {
            MisFire, FuelSystem, ComprehensiveComponent, CatalystOrNMHCCatalyst, HeatedCatalystOrNOxAftertreatment, EvaporativeSystem,
            SecondaryAirOrBoostPressureSystem, GasolineParticulateFilter, OxygenSensor, OxygenSensorHeaterOrPMFilterMonitoring, EGRAndOrVVTSystem
        };
    }

    public override void ToXml(XmlWriter xmlWriter, CultureInfo culture)
    {
        WriteXml(xmlWriter, culture);
    }
}
