using System.Text.Json;

namespace WelmeBex.Utilities.Performance;

public enum QuarterMileRunLength
{
    EighthMile,
    QuarterMile,
}

/// <summary>
/// A quarter-mile run: the time to each distance marker and to each speed split. The runs are kept
/// in a JSON file in the app's data folder.
/// </summary>
public class QuarterMileResults
{
    private static string FilePath => Path.Combine(Microsoft.Maui.Storage.FileSystem.Current.AppDataDirectory, "QuarterMileResults.json");

    public DateTime Created { get; set; }

    /// <summary>
    /// The vehicle profile the run was made with.
    /// </summary>
    public string VehicleId { get; set; }

    public bool IsMetricResults { get; set; }

    public QuarterMileRunLength LengthOfRun { get; set; }

    public List<QuarterMileDistanceResult> Distances { get; set; } = [];

    public List<QuarterMileSplit> Splits { get; set; } = [];

    /// <summary>
    /// A run is listed by its start.
    /// </summary>
    public override string ToString() => Created.ToString();

    public static List<QuarterMileResults> GetFromJsonFile() =>
        File.Exists(FilePath) ? JsonSerializer.Deserialize<List<QuarterMileResults>>(File.ReadAllText(FilePath)) : [];

    /// <summary>
    /// Adds the run to the file.
    /// </summary>
    public void UpdateResultsFile()
    {
        var results = GetFromJsonFile();
        results.Add(this);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(results));
    }
}

public class QuarterMileDistanceResult
{
    public string Name { get; set; }

    /// <summary>
    /// Seconds from the start.
    /// </summary>
    public double Time { get; set; }

    public DateTime StartDateTime { get; set; }

    public DateTime EndDateTime { get; set; }
}

public class QuarterMileSplit
{
    /// <summary>
    /// In km/h for metric results, else mph.
    /// </summary>
    public int Speed { get; set; }

    /// <summary>
    /// Seconds from the start.
    /// </summary>
    public double Time { get; set; }
}
