using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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

    protected MonitorStatus(byte[] rawBytes, bool isCompressionEngine, TestStatus misfire, TestStatus fuelSystem, TestStatus componentTest,
        TestStatus evaporativeSystem, TestStatus particulateMatterFilter, TestStatus exhaustGasSensor, TestStatus egrSystem)
    {
        this.rawBytes = rawBytes;
        _isCompressionEngine = isCompressionEngine;
        _misfire = misfire;
        _fuelSystem = fuelSystem;
        _componentTest = componentTest;
        _evaporativeSystem = evaporativeSystem;
        _particulateMatterFilter = particulateMatterFilter;
        _exhaustGasSensor = exhaustGasSensor;
        _egrSystem = egrSystem;
    }

    /// <summary>
    /// A test from a pair of bitmaps as SAE J1979 sends them: a set bit in the first says the
    /// vehicle has the test, a set bit in the second that the test has not completed.
    /// </summary>
    protected static TestStatus Test(string name, byte available, byte incomplete, int bit, bool isReady)
    {
        return new TestStatus(name, (available & (1 << bit)) != 0, (incomplete & (1 << bit)) == 0, isReady);
    }

    /// <summary>
    /// A monitor that the standard requires, that the vehicle has and that has not completed is not
    /// ready; its name is added to the list. The vehicle is ready when no more of them than the
    /// standard allows are incomplete; a standard of none requires nothing.
    /// </summary>
    protected static bool IsReady(ReadinessStandard standard, List<string> notReadyMonitors, params (bool IsRequired, TestStatus Test)[] monitors)
    {
        if (standard.IsNone)
        {
            return true;
        }

        var notReady = monitors.Where(monitor => monitor.IsRequired && monitor.Test.IsAvailable && !monitor.Test.IsComplete).Select(monitor => monitor.Test.Name).ToList();
        notReadyMonitors?.AddRange(notReady);
        return notReady.Count <= standard.AllowedNotComplete;
    }

    /// <summary>
    /// Writes the raw bytes and then each test with its status.
    /// </summary>
    protected void WriteXml(XmlWriter xmlWriter, CultureInfo culture)
    {
        xmlWriter.WriteElementString("RawBytes", System.Convert.ToHexString(rawBytes));
        foreach (TestStatus test in GetTests())
        {
            xmlWriter.WriteStartElement("Test");
            xmlWriter.WriteAttributeString("Name", test.Name);
            xmlWriter.WriteAttributeString("Status", test.Status.ToString());
            xmlWriter.WriteEndElement();
        }
    }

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
