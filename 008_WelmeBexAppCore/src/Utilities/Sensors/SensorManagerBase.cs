namespace WelmeBex.Utilities.Sensors;

/// <summary>
/// Starts and stops the device's motion sensors; each reading goes out as a
/// <see cref="SensorChangedMessage" />.
/// </summary>
public abstract class SensorManagerBase
{
    public abstract void Start(SensorMeasuringDevice[] measuringDevices);

    public abstract void Stop();
}

/// <summary>
/// A sensor of the device to read.
/// </summary>
public class SensorMeasuringDevice
{
    public enum SensorMode
    {
        Accelerometer,
        Gyroscope,
        Magnetometer,
        Orientation,
    }

    public SensorMode Sensor { get; set; }
}

/// <summary>
/// One reading of a sensor, on three axes.
/// </summary>
public abstract class SensorReading
{
    public enum ReadingAccuracy
    {
        Unknown,
        Low,
        Medium,
        High,
    }

    public string SensorName { get; set; }

    public int ReadingTimeMilliseconds { get; set; }

    public ReadingAccuracy SensorAccuracy { get; set; }

    public double X { get; set; }

    public double Y { get; set; }

    public double Z { get; set; }
}

public class AccelerometerReading : SensorReading
{
    public double RadsX { get; set; }

    public double RadsY { get; set; }

    public double RadsZ { get; set; }
}

public class GyroscopeReading : SensorReading
{
    public double RadiansPerSecondX { get; set; }

    public double RadiansPerSecondY { get; set; }

    public double RadiansPerSecondZ { get; set; }
}

public class MagnetometerReading : SensorReading
{
    public double MicroTeslaX { get; set; }

    public double MicroTeslaY { get; set; }

    public double MicroTeslaZ { get; set; }
}

public class OrientationReading : SensorReading
{
    public double PitchDegrees { get; set; }

    public double RollDegrees { get; set; }

    public double YawDegrees { get; set; }
}

/// <summary>
/// Carries a sensor's reading from the sensor manager that read it.
/// </summary>
public class SensorChangedMessage(SensorManagerBase sender, SensorReading reading)
{
    public SensorManagerBase Sender { get; } = sender;

    public SensorReading Reading { get; } = reading;
}
