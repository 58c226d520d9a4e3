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
}
