using System.Runtime.CompilerServices;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// ISensorManagerService
/// </summary>
public interface ISensorManagerService
{
    /// <summary>
    /// Initializes the sensor readings.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Initialize();

    /// <summary>
    /// Zeros the sensors.
    /// </summary>
    /// <param name="averagingTimeMilliseconds">The averaging time in milliseconds.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ZeroSensors(int averagingTimeMilliseconds = 3000);
}
