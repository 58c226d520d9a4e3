using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters;

public partial class AirToFuelRatioActualCalculatedPID : AirToFuelRatioCalculatedPID
{
    /// <summary>
    /// Source PID for the lambda value.
    /// </summary>
    private PID lambaPid;
}
