using System.Numerics;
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
/// when MAUI hands it on, its accuracy, which MAUI's readings don't carry (Unknown), and, for the
/// orientation sensor, the angular velocity it turns at, worked out from the reading before.
/// </summary>
public static class SensorReadings
{
    private static readonly object orientationLock = new();
    private static (Quaternion Orientation, long Timestamp, Vector3 AngularVelocity)? lastOrientation;

    extension(AccelerometerData reading) { public DateTimeOffset Timestamp => DateTimeOffset.Now; public SensorAccuracy ReadingAccuracy => SensorAccuracy.Unknown; }

    extension(GyroscopeData reading) { public DateTimeOffset Timestamp => DateTimeOffset.Now; public SensorAccuracy ReadingAccuracy => SensorAccuracy.Unknown; }

    extension(MagnetometerData reading) { public DateTimeOffset Timestamp => DateTimeOffset.Now; public SensorAccuracy ReadingAccuracy => SensorAccuracy.Unknown; }

    extension(OrientationSensorData reading)
    {
        public DateTimeOffset Timestamp => DateTimeOffset.Now;

        public SensorAccuracy ReadingAccuracy => SensorAccuracy.Unknown;

        /// <summary>
        /// The rate the device turns at about its X, Y and Z axes, in radians a second, from the
        /// orientation read before to this one; zero for the first reading. Read again, a reading
        /// gives the same rate.
        /// </summary>
        public Vector3 AngularVelocity
        {
            get
            {
                lock (orientationLock)
                {
                    if (lastOrientation is { } last && last.Orientation == reading.Orientation)
                        return last.AngularVelocity;

                    long now = System.Diagnostics.Stopwatch.GetTimestamp();
                    Vector3 angularVelocity = Vector3.Zero;
                    if (lastOrientation is { } previous)
                    {
                        // The turn from the last orientation to this one, in the device's frame.
                        Quaternion turn = Quaternion.Normalize(Quaternion.Inverse(previous.Orientation) * reading.Orientation);
                        if (turn.W < 0)
                            turn = Quaternion.Negate(turn);
                        var axis = new Vector3(turn.X, turn.Y, turn.Z);
                        double seconds = System.Diagnostics.Stopwatch.GetElapsedTime(previous.Timestamp, now).TotalSeconds;
                        if (axis.Length() > 0 && seconds > 0)
                            angularVelocity = Vector3.Normalize(axis) * (float)(2 * Math.Atan2(axis.Length(), turn.W) / seconds);
                    }

                    lastOrientation = (reading.Orientation, now, angularVelocity);
                    return angularVelocity;
                }
            }
        }
    }
}
