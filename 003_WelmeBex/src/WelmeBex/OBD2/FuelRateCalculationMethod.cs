namespace WelmeBex.OBD2;

/// <summary>
/// How the fuel rate is worked out: read from the engine's fuel rate PID, from the mass airflow,
/// or from the manifold pressure, intake air temperature and RPM with the engine's size and
/// volumetric efficiency (speed density).
/// </summary>
[Flags]
public enum FuelRateCalculationMethod
{
    FuelRate = 1,
    MassAirflow = 2,
    SpeedDensity = 4
}
