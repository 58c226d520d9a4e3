using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.OBD2.Parameters.Parser;
using WelmeBex.Resources;

namespace WelmeBex.OBD2.Parameters;

#region AdvancedUserPID class

/// <summary>
/// Provides a means for creating user-defined Parameter IDs
/// </summary>
public partial class AdvancedUserPID : UserPID
{
    #region Fields

    /// <summary>
    /// Manufacturer name; the predefined list stores "None" as an empty string.
    /// </summary>
    private string manufacturer;
    private string obd2Header;
    private byte canExtendedAddress;
    private uint ecuResponseAddressCAN;
    private string obd2Mode;
    private string pidRequestNumber;
    private string notes;
    private OBDFormula formula;
    private double metricToEnglishScaleFactor;
    private double metricToEnglishOffset;
    private int numberOfDecimalPlaces;

    /// <summary>
    /// Set when the cached vehicle message must be rebuilt before the next request.
    /// </summary>
    private bool clearMessageCache;
    private VehicleMessage vehicleMessage;

    /// <summary>
    /// Maps manufacturer keys to functions that return display names, so lookups stay lazy.
    /// </summary>
    private static readonly Dictionary<string, Func<string>> Manufacturers;

    #endregion

    #region Constructors

    /// <summary>
    /// A user's PID read by sending the mode and PID request number (hex text such as "22" and
    /// "0105") and working its value out of the response bytes with the equation. A malformed
    /// equation throws FormatException.
    /// </summary>
    public AdvancedUserPID(string name, string description, string category, string manufacturer, string obd2Header, string obd2Mode, string pidRequestNumber, string equation,
        string metricUnits, string englishUnits, double metricToEnglishScaleFactor, double metricToEnglishOffset, Bounds metricBounds, int numberOfDecimalPlaces, UpdatePriority priority, UniqueId uniqueId)
        : base(name, 0, new FormulaConverter(), priority, null, uniqueId)
    {
        this.Define(name, description, category, manufacturer, obd2Header, obd2Mode, pidRequestNumber, OBDFormula.Parse(equation),
            metricUnits, englishUnits, metricToEnglishScaleFactor, metricToEnglishOffset, metricBounds, numberOfDecimalPlaces, priority);
    }

    /// <summary>
    /// An empty PID that FromXml fills.
    /// </summary>
    private AdvancedUserPID()
        : base(string.Empty, 0, new FormulaConverter(), UpdatePriority.Unknown, null, null)
    {
    }

    /// <summary>
    /// Sets every setting; the units and bounds are built from the names, scale and offset.
    /// </summary>
    private void Define(string name, string description, string category, string manufacturer, string obd2Header, string obd2Mode, string pidRequestNumber, OBDFormula formula,
        string metricUnits, string englishUnits, double metricToEnglishScaleFactor, double metricToEnglishOffset, Bounds metricBounds, int numberOfDecimalPlaces, UpdatePriority priority)
    {
        this.Name = name;
        this.Description = description;
        this.Category = category;
        this.manufacturer = manufacturer;
        this.obd2Header = obd2Header;
        this.obd2Mode = obd2Mode;
        this.pidRequestNumber = pidRequestNumber;
        this.Number = Convert.ToInt32(pidRequestNumber, 16);
        this.formula = formula;
        this.metricToEnglishScaleFactor = metricToEnglishScaleFactor;
        this.metricToEnglishOffset = metricToEnglishOffset;
        this.numberOfDecimalPlaces = numberOfDecimalPlaces;
        this.Priority = priority;
        UnitSystemConverter toEnglish = value => value * metricToEnglishScaleFactor + metricToEnglishOffset;
        this.UnitGroup = new UnitGroup(UnitCategory.Other, new Unit(UnitGroup.OtherMetricKey, () => metricUnits, value => value), new Unit(UnitGroup.OtherEnglishKey, () => englishUnits, toEnglish));
        this.Bounds = new UnitedBounds(metricBounds, toEnglish);
        this.clearMessageCache = true;
    }

    #endregion

    #region Classes

    /// <summary>
    /// Works the value out of the response bytes with the equation of the PID that holds it.
    /// </summary>
    private sealed class FormulaConverter : BaseConverter
    {
        internal FormulaConverter()
            : base(int.MaxValue, 0)
        {
        }

        internal override bool IsVariableLength => true;

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            return this.Numeric(timeStamp, (this.Owner, ((AdvancedUserPID)this.Owner).Formula.Evaluate(bytes)));
        }
    }

    /// <summary>
    /// Column positions for a CSV import, found from the header row.
    /// </summary>
    private class CsvColumnMap
    {
        #region Fields

        private int shortDescriptionColumn;
        private int nameDescriptionColumn;
        private int shortNameColumn;
        private int minValueColumn;
        private int maxValueColumn;
        private int equationColumn;
        private int modeAndPidColumn;
        private int unitsColumn;
        private int metricUnitsColumn;
        private int englishUnitsColumn;
        private int priorityColumn;
        private int metricToEnglishScaleFactorColumn;
        private int metricToEnglishOffsetColumn;
        private int categoryColumn;
        private int canExtendedAddressColumn;
        private int ecuResponseAddressCANColumn;
        private int numberOfDecimalPlacesColumn;

        private bool isInitialized;
        private int maxShortDescriptionColumn;

        #endregion

        #region Properties

        internal int NameDescriptionColumn { get; private set; }

        internal int ShortNameColumn { get; private set; }

        internal int MinValueColumn { get; private set; }

        internal int MaxValueColumn { get; private set; }

        internal int EquationColumn { get; private set; }

        internal int ModeAndPidColumn { get; private set; }

        internal int HeaderColumn { get; private set; }

        /// <summary>
        /// False when any required column is missing from the header row.
        /// </summary>
        internal bool AreAllRequiredColumnsAvailable { get; private set; }

        internal int MinNumberOfColumns { get; private set; }

        #endregion
    }

    #endregion

    #region Properties

    #region Public

    #region Input Properties

    /// <summary>
    /// Gets or sets the manufacturer
    /// </summary>
    public string Manufacturer
    {
        get => this.manufacturer;
        set => this.manufacturer = value;
    }

    /// <summary>
    /// Gets the header portion of the adapter command for an OBD2 call
    /// </summary>
    public string OBD2Header
    {
        get => this.obd2Header;
        private set => this.obd2Header = value;
    }

    /// <summary>
    /// Gets or sets the ECU's CAN extended address
    /// </summary>
    public byte CANExtendedAddress
    {
        get => this.canExtendedAddress;
        set => this.canExtendedAddress = value;
    }

    /// <summary>
    /// Gets or sets the CAN address expected in the ECU response
    /// </summary>
    public uint EcuResponseAddressCAN
    {
        get => this.ecuResponseAddressCAN;
        set => this.ecuResponseAddressCAN = value;
    }

    /// <summary>
    /// Gets the OBD2 mode - the first byte of the message
    /// </summary>
    public string OBD2Mode
    {
        get => this.obd2Mode;
        private set => this.obd2Mode = value;
    }

    /// <summary>
    /// Gets the PID numeric value - the second byte of the message
    /// </summary>
    public string PIDRequestNumber
    {
        get => this.pidRequestNumber;
        private set => this.pidRequestNumber = value;
    }

    /// <summary>
    /// Gets an optional notes field
    /// </summary>
    public string Notes
    {
        get => this.notes;
        set => this.notes = value;
    }

    #endregion

    /// <summary>
    /// Gets the formula this instance uses
    /// </summary>
    public OBDFormula Formula
    {
        get => this.formula;
        private set => this.formula = value;
    }

    /// <summary>
    /// Gets the metric to English scale factor
    /// </summary>
    public double MetricToEnglishScaleFactor
    {
        get => this.metricToEnglishScaleFactor;
        private set => this.metricToEnglishScaleFactor = value;
    }

    /// <summary>
    /// Gets the metric to English offset
    /// </summary>
    public double MetricToEnglishOffset
    {
        get => this.metricToEnglishOffset;
        private set => this.metricToEnglishOffset = value;
    }

    /// <summary>
    /// Passes straight through to the formula, so the formula must be set before this is read.
    /// </summary>
    internal PID[] DependentPIDs => this.formula.DependentPIDs;

    #endregion

    #region Overridden

    /// <inheritdoc/>
    public override PIDType PIDType => PIDType.AdvancedUser;
    #endregion

    /// <summary>
    /// Modes 01, 02 and 09 count as read-only; any other mode string, including null, does not.
    /// </summary>
    public bool IsOBD2ModeReadOnly => this.OBD2Mode == "01" || this.OBD2Mode == "02" || this.OBD2Mode == "09";

    /// <summary>
    /// Set per instance, unlike the base default of zero.
    /// </summary>
    public override int NumberOfDecimalPlaces => this.numberOfDecimalPlaces;

    #endregion

    /// <summary>
    /// Gets a collection of predefined PIDs
    /// </summary>
    /// <exception cref="AssemblyResourceException" />
    public static IList<NameManufacturerCategory> PredefinedPids
    {
        // Builds a new list on every read, reading the embedded CSV again each time.
        get
        {
            var output = new List<NameManufacturerCategory>();

            var stream = AssemblyResourceProvider.Value.GetEmbeddedFile("DefaultAutomotivePIDs.csv");
            using (var streamReader = new StreamReader(stream))
            {
                while (!streamReader.EndOfStream)
                {
                    // Each line must have at least three comma-separated fields or indexing
                    // throws; quoted commas are not handled.
                    var p = streamReader.ReadLine().Split(",");

                    // Field 1 equal to "None" becomes an empty manufacturer; fields 0 and 2 are
                    // name and category.
                    output.Add(new NameManufacturerCategory(p[0], p[1] == "None" ? string.Empty : p[1], p[2], null));
                }
            }

            // The reader has already disposed the stream; disposing it again does no harm.
            stream.Dispose();

            return output;
        }
    }

    /// <summary>
    /// A new PID of the predefined entry, built from its line of the predefined list: after the
    /// name, manufacturer and category, the mode, PID number, equation, metric and English units,
    /// metric-to-English scale factor and offset, metric minimum and maximum, and decimal places.
    /// </summary>
    public static AdvancedUserPID GetPredefinedPid(NameManufacturerCategory entry)
    {
        using var reader = new StreamReader(AssemblyResourceProvider.Value.GetEmbeddedFile("DefaultAutomotivePIDs.csv"));
        while (reader.ReadLine()?.Split(",") is { } p)
        {
            if (p[0] == entry.Name && (p[1] == "None" ? string.Empty : p[1]) == entry.Manufacturer && p[2] == entry.Category)
            {
                var invariant = global::System.Globalization.CultureInfo.InvariantCulture;
                return new AdvancedUserPID(p[0], p[0], p[2], entry.Manufacturer, string.Empty, p[3], p[4], p[5], p[6], p[7], double.Parse(p[8], invariant), double.Parse(p[9], invariant),
                    new Bounds(double.Parse(p[10], invariant), double.Parse(p[11], invariant)), int.Parse(p[12], invariant), UpdatePriority.Medium,
                    new UniqueId(nameof(AdvancedUserPID) + Guid.NewGuid().ToString("N")));
            }
        }

        throw new ArgumentException($"{entry.Name} is not a predefined PID.", nameof(entry));
    }

    /// <summary>
    /// The PID's name, as it is offered in a list.
    /// </summary>
    public override string ToString() => this.Name;
}

#endregion
