using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Color = WelmeBex.Core.Graphics.Color;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Graphing;

/// <summary>
/// The settings of the graphs of a log, which the user edits: the time window, the labels, the
/// layout of rows and columns, and each graph's items.
/// </summary>
public class GraphConfiguration
{
    public const double MinFontSize = 6;
    public const double MaxFontSize = 48;

    public double TimeWindow { get; set; } = 30;
    public bool DisplayLegend { get; set; } = true;
    public bool DisplayXAxisLabels { get; set; } = true;
    public bool DisplayYAxisLabels { get; set; } = true;
    public double AxisTitleFontSize { get; set; } = 12;
    public double AxisNumberLabelsFontSize { get; set; } = 10;
    public double LegendLabelFontSize { get; set; } = 10;
    public GraphLayout GraphLayout { get; private set; } = new();
    private Graph[] graphs = [new Graph()];

    /// <summary>
    /// A graph for each place of the layout at least: a layout made larger gets empty graphs.
    /// </summary>
    [JsonIgnore]
    public Graph[] Graphs
    {
        get => graphs.Length >= GraphLayout.NumberOfRows * GraphLayout.NumberOfColumns ? graphs
            : graphs = [.. graphs, .. Enumerable.Range(graphs.Length, GraphLayout.NumberOfRows * GraphLayout.NumberOfColumns - graphs.Length).Select(_ => new Graph())];
        set => graphs = value;
    }

    /// <summary>
    /// The graph drawn live: the first.
    /// </summary>
    public Graph Graph => Graphs[0];

    /// <summary>
    /// The items of every graph.
    /// </summary>
    public GraphItem[] GraphItems => Graphs.SelectMany(graph => graph.GraphItems).ToArray();

    /// <summary>
    /// The number, from 1, of the graph at the key's row and column, or 0 when the layout has none there.
    /// </summary>
    public int GetGraphNumber(GraphKey graphKey)
    {
        int graphNumber = graphKey.Row * GraphLayout.NumberOfColumns + graphKey.Column + 1;
        return graphKey.Row < 0 || graphKey.Column < 0 || graphKey.Column >= GraphLayout.NumberOfColumns || graphNumber > Graphs.Length ? 0 : graphNumber;
    }

    public GraphConfiguration Copy()
    {
        var copy = (GraphConfiguration)MemberwiseClone();
        copy.GraphLayout = GraphLayout with { };
        copy.Graphs = [.. Graphs];
        return copy;
    }

    /// <summary>
    /// Writes the settings and each graph's items (by PID name) as JSON.
    /// </summary>
    public async Task SaveAsync(string filePath)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
        await using var stream = File.Create(filePath);
        await JsonSerializer.SerializeAsync(stream, new
        {
            TimeWindow, DisplayLegend, DisplayXAxisLabels, DisplayYAxisLabels, AxisTitleFontSize, AxisNumberLabelsFontSize, LegendLabelFontSize,
            GraphLayout.NumberOfRows, GraphLayout.NumberOfColumns,
            Graphs = Graphs.Select(graph => graph.GraphItems.Select(item => new
            {
                item.PidName, item.PidLabel, Color = item.Color.Hex, item.IsEnabled, item.IsSmoothingEnabled,
                AxisScalingType = item.AxisScalingType.ToString(), item.AxisMinimum, item.AxisMaximum,
            })),
        });
    }

    /// <summary>
    /// The configuration SaveAsync wrote to the file, or null when there is none; an item of a PID
    /// the program doesn't know is left out.
    /// </summary>
    public static GraphConfiguration? Load(string filePath)
    {
        if (!File.Exists(filePath))
            return null;
        var saved = JsonNode.Parse(File.ReadAllText(filePath))!;
        var configuration = saved.Deserialize<GraphConfiguration>()!;
        configuration.GraphLayout.NumberOfRows = (int)saved[nameof(GraphLayout.NumberOfRows)]!;
        configuration.GraphLayout.NumberOfColumns = (int)saved[nameof(GraphLayout.NumberOfColumns)]!;
        configuration.Graphs = saved[nameof(Graphs)]!.AsArray().Select(graph => new Graph { GraphItems = graph!.AsArray().Select(item => loadItem(item!)).OfType<GraphItem>().ToArray() }).ToArray();
        return configuration;

        static GraphItem? loadItem(JsonNode item) => PIDs.PIDForName((string)item[nameof(GraphItem.PidName)]!) is not { } pid ? null : new GraphItem(pid, new Color((string)item[nameof(GraphItem.Color)]!))
        {
            PidLabel = (string?)item[nameof(GraphItem.PidLabel)],
            IsEnabled = (bool)item[nameof(GraphItem.IsEnabled)]!,
            IsSmoothingEnabled = (bool)item[nameof(GraphItem.IsSmoothingEnabled)]!,
            AxisScalingType = Enum.Parse<AxisScalingType>((string)item[nameof(GraphItem.AxisScalingType)]!),
            AxisMinimum = (double?)item[nameof(GraphItem.AxisMinimum)],
            AxisMaximum = (double?)item[nameof(GraphItem.AxisMaximum)],
        };
    }
}

public record GraphLayout
{
    public int NumberOfRows { get; set; } = 1;
    public int NumberOfColumns { get; set; } = 1;
}

/// <summary>
/// A graph's place in the layout.
/// </summary>
public record struct GraphKey(int Row, int Column);

/// <summary>
/// A graph's row and column as the view gives them.
/// </summary>
public record struct GraphRowColumn(int Row, int Column)
{
    public GraphKey AsGraphKey() => new(Row, Column);
}

/// <summary>
/// A configuration whose graphs can be replaced one by one; AsGraphConfiguration gives the result.
/// </summary>
public class MutableGraphConfiguration(GraphConfiguration graphConfiguration)
{
    public Graph[] Graphs { get; } = [.. graphConfiguration.Graphs];

    public GraphConfiguration AsGraphConfiguration
    {
        get
        {
            var configuration = graphConfiguration.Copy();
            configuration.Graphs = [.. Graphs];
            return configuration;
        }
    }
}

/// <summary>
/// One graph: its items, and the series drawn for them, one a PID, by the PID's name.
/// </summary>
public record Graph
{
    private readonly Dictionary<string, GraphDataSource> series = [];

    public GraphItem[] GraphItems { get; init; } = [];

    public IReadOnlyDictionary<string, GraphDataSource> Series => series;

    public void AddSeries(string pidName, GraphDataSource dataSource) => series[pidName] = dataSource;

    /// <summary>
    /// Appends the source's points to the series of its PID; a PID without a series is not drawn.
    /// </summary>
    public void AddDataSource(DataPointGraphDataSource? dataSource)
    {
        if (dataSource != null && series.TryGetValue(dataSource.PidName, out var graphDataSource))
            graphDataSource.AddFrom(dataSource);
    }
}

/// <summary>
/// The graph items the user chose; none chooses the default ones.
/// </summary>
public class GraphSettings
{
    public static GraphSettings Default { get; } = new();

    public GraphItem[] GraphItems { get; init; } = [];

    /// <summary>
    /// Where the graph configuration is saved.
    /// </summary>
    public string GetGraphFilePath(IFilePathService filePathService, FilePathDirectory directory) => filePathService.GraphConfigurationFilePath;
}
