using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides the monitor status.  Service 01 PID 01, and Service 101.
/// </summary>
public abstract class MonitorStatus
{
    /// <summary>
    /// The raw response bytes are kept for subclasses, and the named test statuses cover the
    /// monitors common to both forms.
    /// </summary>
    protected readonly byte[] rawBytes;
    private readonly bool _isCompressionEngine;
    private readonly TestStatus _misfire;
    private readonly TestStatus _fuelSystem;
    private readonly TestStatus _componentTest;
    private readonly TestStatus _evaporativeSystem;
    private readonly TestStatus _particulateMatterFilter;
    private readonly TestStatus _exhaustGasSensor;
    private readonly TestStatus _egrSystem;

    /// <summary>
    /// Gets whether the engine is a compression engine.
    /// </summary>
    public bool IsCompressionEngine => _isCompressionEngine;

    /// <summary>
    /// Gets the status of the misfire tests.
    /// </summary>
    public TestStatus MisFire => _misfire;

    /// <summary>
    /// Gets the status of the fuel system tests.
    /// </summary>
    public TestStatus FuelSystem => _fuelSystem;

    /// <summary>
    /// Gets the status of the comprehensive component tests.
    /// </summary>
    public TestStatus ComprehensiveComponent => _componentTest;

    /// <summary>
    /// Gets the status of the evaporative system tests.
    /// </summary>
    public TestStatus EvaporativeSystem => _evaporativeSystem;

    /// <summary>
    /// Gets the status of the particulate matter filter tests.
    /// </summary>
    /// <remarks>
    /// P0472 and P0473 indicate the vehicle has a Particulate Filter. P0474, P0475, P0476, and P0477 deal with the pressure within the
    /// Particulate Matter Filter.
    /// </remarks>
    public TestStatus ParticulateMatterFilter => _particulateMatterFilter;

    /// <summary>
    /// Gets the status of the exhaust gas sensor tests.
    /// </summary>
    public TestStatus ExhaustGasSensor => _exhaustGasSensor;

    /// <summary>
    /// Gets the status of the EGR system tests.
    /// </summary>
    public TestStatus EGRSystem => _egrSystem;

    /// <summary>
    /// Checks if the monitors in the monitor status are ready for the given readiness standard.
    /// </summary>
    /// <param name="standard">The readiness standard.</param>
    /// <param name="notReadyMonitors">If the monitors are not ready, returns a list of the names of the monitors not ready; otherwise null.</param>
    /// <returns>True if the monitor is ready, otherwise false.</returns>
    internal abstract bool IsReady(ReadinessStandard standard, List<string> notReadyMonitors);

    /// <summary>
    /// Gets a list of all of the tests.
    /// </summary>
    /// <returns>A list of all of the tests.</returns>
    public abstract List<TestStatus> GetTests();

    /// <summary>
    /// Outputs the monitor status as XML.
    /// </summary>
    /// <param name="xmlWriter">The XML writer to write to.</param>
    /// <param name="culture">The culture to use when writing out values.</param>
    public abstract void ToXml(XmlWriter xmlWriter, CultureInfo culture);
}
