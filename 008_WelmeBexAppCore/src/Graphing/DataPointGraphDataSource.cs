using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.Graphing;

/// <summary>
/// The points of one PID, in the order they came: a response's value at its time.
/// </summary>
public class DataPointGraphDataSource : GraphDataSource
{
    public enum ConstructorResult
    {
        Success,
        BadInputParameters,
        NoValueData,
        NoDataValueForUnitSystem,
        PIDCannotProvideDataSource,
    }

    private readonly List<(double X, double Y)> points = [];

    protected DataPointGraphDataSource()
    {
    }

    /// <summary>
    /// The name of the PID the points are of.
    /// </summary>
    public string PidName { get; private init; } = string.Empty;

    public IReadOnlyList<(double X, double Y)> Points => points;
    public override double XMax => points.Count == 0 ? 0 : points[^1].X - points[0].X;
    public override double LastX => points.Count == 0 ? 0 : points[^1].X;
    public override int Count => points.Count;
    public override void Clear() => points.Clear();
    protected override void Add(double x, double y) => points.Add((x, y));

    /// <summary>
    /// A source holding the response's value, in the unit system given, at the response's time in seconds.
    /// </summary>
    public static ConstructorResult TryCreate(PIDDataSource dataSource, PIDResponseDescriptor response, UnitSystem unitSystem, out DataPointGraphDataSource? graphDataSource)
    {
        graphDataSource = null;
        if (response?.PID is null)
            return ConstructorResult.BadInputParameters;
        if (!response.PID.IsNumeric)
            return ConstructorResult.PIDCannotProvideDataSource;
        if (response.Response is not PIDResponse pidResponse)
            return ConstructorResult.NoValueData;
        if (unitSystem is null)
            return ConstructorResult.NoDataValueForUnitSystem;
        double value = pidResponse.GetValue(unitSystem);
        if (double.IsNaN(value))
            return ConstructorResult.NoValueData;
        graphDataSource = new DataPointGraphDataSource { PidName = response.PID.Name };
        graphDataSource.Add(TimeSpan.FromTicks(pidResponse.Time.Ticks).TotalSeconds, value);
        return ConstructorResult.Success;
    }
}

/// <summary>
/// A PID response as the graphs take it.
/// </summary>
public class PIDResponseDescriptor(GenericPIDResponse response)
{
    public GenericPIDResponse Response { get; } = response;
    public PID PID => Response?.PID!;
}
