/*
 * Supplies a graph data source for one PID in a data log, with a fixed y-axis range taken from
 * that PID's estimated minimum and maximum in the unit system current at construction.
 */
using WelmeBex.Graphing;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.Logging.Data;

namespace WelmeBex.Mvvm.ViewModels.Logs.DataLogging;

public class DataLoggingGraphDataSource : DataPointGraphDataSource, IYAxisRange
{
    private readonly DataLogFile dataLogFile;
    private readonly PidValueMetadata pidValueMetadata;
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly double minimum, maximum;
    public DataLoggingGraphDataSource(DataLogFile dataLogFile, PidValueMetadata pidValueMetadata, IUnitSystemProvider unitSystemProvider)
    {
        this.dataLogFile = dataLogFile;
        this.pidValueMetadata = pidValueMetadata;
        this.unitSystemProvider = unitSystemProvider;
        // The range is read once, so a later unit system change does not alter YAxisMin or
        // YAxisMax.
        minimum = PID.EstimatedMinimumValue(unitSystemProvider.UnitSystem);
        maximum = PID.EstimatedMaximumValue(unitSystemProvider.UnitSystem);
    }

    /// <summary>
    /// Resolved by name from the metadata on each access rather than stored.
    /// </summary>
    private PID PID => PIDs.PIDForName(pidValueMetadata.PIDNameMetadata);

    public override double LastX { get; }
    public override double XMax { get; }
    public override int Count { get; }
    public override void Clear() { }
    protected override void Add(double x, double y) { }
    public double YAxisMin => minimum;
    public double YAxisMax => maximum;
}
