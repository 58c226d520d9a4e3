using Microsoft.Maui.Devices.Sensors;

namespace OBDFusion.Services;

/// <summary>
/// How sure a sensor is of a reading.
/// </summary>
public enum SensorAccuracy
{
    Unknown,
    Low,
    Medium,
    High,
}

/// <summary>
/// What a reading of MAUI's motion sensors tells beside its values: when it was taken, which is
/// when MAUI hands it on, and its accuracy, which MAUI's readings don't carry (Unknown).
/// </summary>
public static class SensorReadings
{
    extension(AccelerometerData reading) { public DateTimeOffset Timestamp => DateTimeOffset.Now; public SensorAccuracy ReadingAccuracy => SensorAccuracy.Unknown; }

    extension(GyroscopeData reading) { public DateTimeOffset Timestamp => DateTimeOffset.Now; public SensorAccuracy ReadingAccuracy => SensorAccuracy.Unknown; }

    extension(MagnetometerData reading) { public DateTimeOffset Timestamp => DateTimeOffset.Now; public SensorAccuracy ReadingAccuracy => SensorAccuracy.Unknown; }

    extension(OrientationSensorData reading)
    {
        public DateTimeOffset Timestamp => DateTimeOffset.Now;

        public SensorAccuracy ReadingAccuracy => SensorAccuracy.Unknown;
    }
}
