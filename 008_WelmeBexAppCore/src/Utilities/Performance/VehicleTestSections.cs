using WelmeBex.OBD2;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.Performance;

/// <summary>
/// A vehicle's delta-speed test: the speeds it is timed between, in km/h, and a time it took, in
/// seconds.
/// </summary>
public class DeltaSpeedTestSection
{
    public double StartSpeedKph { get; set; }

    public double FinishSpeedKph { get; set; } = 60 * UnitConverter.KilometersPerMile;

    public double? Result { get; internal set; }

    /// <summary>
    /// The time as shown, or null when there is none.
    /// </summary>
    public string? ResultString => Result is { } seconds ? $"{seconds:#,0.#} sec" : null;
}

/// <summary>
/// The performance tests a vehicle keeps.
/// </summary>
public class VehicleTestSections
{
    public DeltaSpeedTestSection DeltaSpeed { get; } = new();

    /// <summary>
    /// Gives the delta-speed test the time; the test.
    /// </summary>
    public DeltaSpeedTestSection UpdateDeltaSpeed(double? result)
    {
        DeltaSpeed.Result = result;
        return DeltaSpeed;
    }
}

/// <summary>
/// Builds a vehicle's tests from what its profile keeps.
/// </summary>
public class TestingSectionBuilder(Vehicle vehicle)
{
    public VehicleTestSections Build()
    {
        var sections = new VehicleTestSections();
        sections.DeltaSpeed.StartSpeedKph = vehicle.DeltaSpeedStartSpeed ?? sections.DeltaSpeed.StartSpeedKph;
        sections.DeltaSpeed.FinishSpeedKph = vehicle.DeltaSpeedFinishSpeed ?? sections.DeltaSpeed.FinishSpeedKph;
        return sections;
    }
}

public static class VehicleTestSectionsExtensions
{
    extension(Vehicle vehicle)
    {
        public TestingSectionBuilder TestingSectionBuilder => new(vehicle);

        public VehicleTestSections GetTestSections() => vehicle.TestingSectionBuilder.Build();
    }
}
