/*
 * Bridges the device motion sensors to the app's sensor messages. Start subscribes a handler for
 * each requested sensor kind and starts that sensor. Each handler copies its reading into the
 * app's reading type, with a matching accuracy, and sends it as a SensorChangedMessage through
 * WeakReferenceMessenger.Default. Stop detaches and stops all four sensors. Orientation readings
 * are first turned from a quaternion into three angles in degrees.
 */
using CommunityToolkit.Mvvm.Messaging;
using System.Numerics;
using Microsoft.Maui.Devices.Sensors;
using WelmeBex.Utilities.Sensors;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

public class SensorManagerService : SensorManagerBase, ISensorManagerService
{
    /// <summary>
    /// Requested kinds are handled in array order. A kind missing from the array is not touched, so
    /// a sensor started by an earlier call keeps running and keeps its handler.
    /// </summary>
    public override void Start(SensorMeasuringDevice[] measuringDevices)
    {
        // A kind listed twice subscribes its handler twice, so each of its readings is then sent
        // twice, and Stop removes only one of the two subscriptions.
        foreach (var device in measuringDevices)
        {
            switch (device.Sensor)
            {
                case SensorMeasuringDevice.SensorMode.Accelerometer:
                    // The handler is attached before the start check, so it receives readings even
                    // when the sensor was already monitoring.
                    Accelerometer.Default.ReadingChanged += Accelerometer_ReadingChanged;

                    // Start is called only while the sensor is idle, so a sensor that already runs
                    // is not restarted and keeps its current speed.
                    if(Accelerometer.Default.IsMonitoring == false)
                        Accelerometer.Default.Start(SensorSpeed.Default);
                    break;

                case SensorMeasuringDevice.SensorMode.Gyroscope:
                    // Same pattern as the accelerometer: attach the handler first, then start only
                    // if the sensor is idle.
                    Gyroscope.Default.ReadingChanged += Gyroscope_ReadingChanged;

                    if (Gyroscope.Default.IsMonitoring == false)
                        Gyroscope.Default.Start(SensorSpeed.Default);
                    break;

                case SensorMeasuringDevice.SensorMode.Magnetometer:
                    // Same pattern: handler first, then start only when not monitoring.
                    Magnetometer.Default.ReadingChanged += Magnetometer_ReadingChanged;

                    if (Magnetometer.Default.IsMonitoring == false)
                        Magnetometer.Default.Start(SensorSpeed.Default);
                    break;

                case SensorMeasuringDevice.SensorMode.Orientation:
                    // Same pattern for the orientation sensor.
                    OrientationSensor.Default.ReadingChanged += Orientation_ReadingChanged;

                    if (OrientationSensor.Default.IsMonitoring == false)
                        OrientationSensor.Default.Start(SensorSpeed.Default);
                    break;
            }
        }
    }

    /// <summary>
    /// Detaches and stops all four sensor kinds, whatever Start was given. Removing a handler that
    /// was never attached changes nothing.
    /// </summary>
    public override void Stop()
    {
        Accelerometer.Default.ReadingChanged -= Accelerometer_ReadingChanged;
        Accelerometer.Default.Stop();

        Gyroscope.Default.ReadingChanged -= Gyroscope_ReadingChanged;
        Gyroscope.Default.Stop();

        Magnetometer.Default.ReadingChanged -= Magnetometer_ReadingChanged;
        Magnetometer.Default.Stop();

        OrientationSensor.Default.ReadingChanged -= Orientation_ReadingChanged;
        OrientationSensor.Default.Stop();
    }

    /// <summary>
    /// Undoes one kind's part of Start: it detaches that kind's handler and stops its sensor,
    /// leaving the other kinds running.
    /// </summary>
    private void stopMonitoringDevice(SensorMeasuringDevice device)
    {
        switch (device.Sensor)
        {
            case SensorMeasuringDevice.SensorMode.Accelerometer:
                Accelerometer.Default.ReadingChanged -= Accelerometer_ReadingChanged;
                Accelerometer.Default.Stop();
                break;

            case SensorMeasuringDevice.SensorMode.Gyroscope:
                Gyroscope.Default.ReadingChanged -= Gyroscope_ReadingChanged;
                Gyroscope.Default.Stop();
                break;

            case SensorMeasuringDevice.SensorMode.Magnetometer:
                Magnetometer.Default.ReadingChanged -= Magnetometer_ReadingChanged;
                Magnetometer.Default.Stop();
                break;

            case SensorMeasuringDevice.SensorMode.Orientation:
                OrientationSensor.Default.ReadingChanged -= Orientation_ReadingChanged;
                OrientationSensor.Default.Stop();
                break;
        }
    }

    #region EVENT HANDLERS
    /// <summary>
    /// Each handler builds a new reading for every event, so receivers get separate objects rather
    /// than one shared object that later readings overwrite.
    /// </summary>
    private void Accelerometer_ReadingChanged(object? sender, AccelerometerChangedEventArgs e)
    {
        AccelerometerReading accelerometerReading = new AccelerometerReading();
        // The acceleration components are copied as they come, with no unit change.
        accelerometerReading.RadsX = e.Reading.Acceleration.X;
        accelerometerReading.RadsY = e.Reading.Acceleration.Y;
        accelerometerReading.RadsZ = e.Reading.Acceleration.Z;
        accelerometerReading.ReadingTimeMilliseconds = e.Reading.Timestamp.Millisecond;
        // SensorName is the enum member name, such as "Accelerometer", so receivers can tell
        // readings apart by text.
        accelerometerReading.SensorName = SensorMeasuringDevice.SensorMode.Accelerometer.ToString();
        // X, Y and Z repeat the named components, so receivers can read any kind of reading
        // through the same three axes.
        accelerometerReading.X = accelerometerReading.RadsX;
        accelerometerReading.Y = accelerometerReading.RadsY;
        accelerometerReading.Z = accelerometerReading.RadsZ;

        // Accuracy maps one to one onto the reading's own enum. A value with no case leaves
        // SensorAccuracy at its default.
        switch (e.Reading.ReadingAccuracy)
        {
            case SensorAccuracy.Unknown:
                accelerometerReading.SensorAccuracy = AccelerometerReading.ReadingAccuracy.Unknown;
                break;

            case SensorAccuracy.Low:
                accelerometerReading.SensorAccuracy = AccelerometerReading.ReadingAccuracy.Low;
                break;

            case SensorAccuracy.Medium:
                accelerometerReading.SensorAccuracy = AccelerometerReading.ReadingAccuracy.Medium;
                break;

            case SensorAccuracy.High:
                accelerometerReading.SensorAccuracy = AccelerometerReading.ReadingAccuracy.High;
                break;
        }

        //Notify
        SensorChangedMessage message = new SensorChangedMessage(this, accelerometerReading);
        // Only recipients registered for SensorChangedMessage on the default weak-reference
        // messenger receive it; with none registered, the send has no effect.
        WeakReferenceMessenger.Default.Send(message);
    }

    /// <summary>
    /// Same shape as the accelerometer handler, carrying angular velocity.
    /// </summary>
    private void Gyroscope_ReadingChanged(object? sender, GyroscopeChangedEventArgs e)
    {
        GyroscopeReading gyroscopeReading = new GyroscopeReading();
        // The angular velocity components are copied unchanged into the per-second radian fields.
        gyroscopeReading.RadiansPerSecondX = e.Reading.AngularVelocity.X;
        gyroscopeReading.RadiansPerSecondY = e.Reading.AngularVelocity.Y;
        gyroscopeReading.RadiansPerSecondZ = e.Reading.AngularVelocity.Z;
        gyroscopeReading.ReadingTimeMilliseconds = e.Reading.Timestamp.Millisecond;
        gyroscopeReading.SensorName = SensorMeasuringDevice.SensorMode.Gyroscope.ToString();
        gyroscopeReading.X = gyroscopeReading.RadiansPerSecondX;
        gyroscopeReading.Y = gyroscopeReading.RadiansPerSecondY;
        gyroscopeReading.Z = gyroscopeReading.RadiansPerSecondZ;

        switch (e.Reading.ReadingAccuracy)
        {
            case SensorAccuracy.Unknown:
                gyroscopeReading.SensorAccuracy = GyroscopeReading.ReadingAccuracy.Unknown;
                break;

            case SensorAccuracy.Low:
                gyroscopeReading.SensorAccuracy = GyroscopeReading.ReadingAccuracy.Low;
                break;

            case SensorAccuracy.Medium:
                gyroscopeReading.SensorAccuracy = GyroscopeReading.ReadingAccuracy.Medium;
                break;

            case SensorAccuracy.High:
                gyroscopeReading.SensorAccuracy = GyroscopeReading.ReadingAccuracy.High;
                break;
        }

        //Notify
        SensorChangedMessage message = new SensorChangedMessage(this, gyroscopeReading);
        WeakReferenceMessenger.Default.Send(message);
    }

    /// <summary>
    /// Differs from the other handlers only in that it converts the quaternion before filling the
    /// reading.
    /// </summary>
    private void Orientation_ReadingChanged(object? sender, OrientationSensorChangedEventArgs e)
    {
        OrientationReading orientationReading = new OrientationReading();
        // The orientation values come from the reading's Orientation quaternion, converted to
        // angles about X, Y, Z taken as pitch, roll and yaw in that order.
        var angles = toAnglesDegrees(e.Reading.Orientation);
        // The three angle values come from toAnglesDegrees and are already in degrees.
        orientationReading.PitchDegrees = angles.X;
        orientationReading.RollDegrees = angles.Y;
        orientationReading.YawDegrees = angles.Z;
        orientationReading.ReadingTimeMilliseconds = e.Reading.Timestamp.Millisecond;
        orientationReading.SensorName = SensorMeasuringDevice.SensorMode.Orientation.ToString();
        // X, Y and Z mirror pitch, roll and yaw in that order.
        orientationReading.X = orientationReading.PitchDegrees;
        orientationReading.Y = orientationReading.RollDegrees;
        orientationReading.Z = orientationReading.YawDegrees;

        switch (e.Reading.ReadingAccuracy)
        {
            case SensorAccuracy.Unknown:
                orientationReading.SensorAccuracy = OrientationReading.ReadingAccuracy.Unknown;
                break;

            case SensorAccuracy.Low:
                orientationReading.SensorAccuracy = OrientationReading.ReadingAccuracy.Low;
                break;

            case SensorAccuracy.Medium:
                orientationReading.SensorAccuracy = OrientationReading.ReadingAccuracy.Medium;
                break;

            case SensorAccuracy.High:
                orientationReading.SensorAccuracy = OrientationReading.ReadingAccuracy.High;
                break;
        }

        //Notify
        SensorChangedMessage message = new SensorChangedMessage(this, orientationReading);
        WeakReferenceMessenger.Default.Send(message);
    }

    /// <summary>
    /// Converts a quaternion to three angles about X, Y and Z using the usual quaternion-to-Euler
    /// formulas, then changes each angle from radians to degrees.
    /// </summary>
    private static (float X, float Y, float Z) toAnglesDegrees(Quaternion q)
    {
        // The angle about X comes from atan2, so it lies between -180 and 180 degrees. The
        // identity quaternion (W 1, X Y Z 0) gives atan2(0, 1) = 0.
        double x = Math.Atan2(2.0 * (q.W * q.X + q.Y * q.Z), 1.0 - 2.0 * (q.X * q.X + q.Y * q.Y));
        // Clamp keeps the asin argument within -1 to 1 when rounding pushes it slightly past,
        // which would otherwise give NaN. The result lies between -90 and 90 degrees.
        double y = Math.Asin(Math.Clamp(2.0 * (q.W * q.Y - q.Z * q.X), -1.0, 1.0));
        // Example: a 90 degree turn about Z has W and Z both about 0.7071. That gives atan2(2 ×
        // 0.5, 1 − 2 × 0.5) = atan2(1, 0), which is 90 degrees.
        double z = Math.Atan2(2.0 * (q.W * q.Z + q.X * q.Y), 1.0 - 2.0 * (q.Y * q.Y + q.Z * q.Z));
        // Each radian value is multiplied by 180/π and narrowed to float; π/2, for example,
        // becomes 90.
        return ((float)(x * 180.0 / Math.PI), (float)(y * 180.0 / Math.PI), (float)(z * 180.0 / Math.PI));
    }

    /// <summary>
    /// The magnetic field components are copied unchanged into the MicroTesla fields, then follow
    /// the same naming, axis and accuracy steps as the other handlers.
    /// </summary>
    private void Magnetometer_ReadingChanged(object? sender, MagnetometerChangedEventArgs e)
    {
        MagnetometerReading magnetometerReading = new MagnetometerReading();
        magnetometerReading.MicroTeslaX = e.Reading.MagneticField.X;
        magnetometerReading.MicroTeslaY = e.Reading.MagneticField.Y;
        magnetometerReading.MicroTeslaZ = e.Reading.MagneticField.Z;
        magnetometerReading.ReadingTimeMilliseconds = e.Reading.Timestamp.Millisecond;
        magnetometerReading.SensorName = SensorMeasuringDevice.SensorMode.Magnetometer.ToString();
        magnetometerReading.X = magnetometerReading.MicroTeslaX;
        magnetometerReading.Y = magnetometerReading.MicroTeslaY;
        magnetometerReading.Z = magnetometerReading.MicroTeslaZ;

        switch (e.Reading.ReadingAccuracy)
        {
            case SensorAccuracy.Unknown:
                magnetometerReading.SensorAccuracy = MagnetometerReading.ReadingAccuracy.Unknown;
                break;

            case SensorAccuracy.Low:
                magnetometerReading.SensorAccuracy = MagnetometerReading.ReadingAccuracy.Low;
                break;

            case SensorAccuracy.Medium:
                magnetometerReading.SensorAccuracy = MagnetometerReading.ReadingAccuracy.Medium;
                break;

            case SensorAccuracy.High:
                magnetometerReading.SensorAccuracy = MagnetometerReading.ReadingAccuracy.High;
                break;
        }

        //Notify
        SensorChangedMessage message = new SensorChangedMessage(this, magnetometerReading);
        WeakReferenceMessenger.Default.Send(message);
    }
    #endregion

    #region ISensorManagerService
    void ISensorManagerService.Initialize()
    {
        
    }

    void ISensorManagerService.ZeroSensors(int averagingTimeMilliseconds = 3000)
    {
        
    }
    #endregion
}
