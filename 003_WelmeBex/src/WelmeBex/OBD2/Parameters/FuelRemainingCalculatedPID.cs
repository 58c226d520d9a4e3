using WelmeBex.OBD2.Filter;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Parameters.Parser;
using WelmeBex.OBD2.Units;
using static WelmeBex.OBD2.Parameters.SAEPIDs;

namespace WelmeBex.OBD2.Parameters;

public partial class FuelRemainingCalculatedPID : CalculatedPID
{
    private FIRFilter _filter;

    /// <summary>
    /// 305 taps smooth out heavy sloshing in the fuel level reading.
    /// </summary>
    private FIRFilter Filter => this._filter ?? (this._filter = new FIRFilter(305));
}
