using WelmeBex.OBD2.Filter;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using static WelmeBex.OBD2.Parameters.SAEPIDs;

namespace WelmeBex.OBD2.Parameters;

public partial class AccelerationCalculatedPID : CalculatedPID
{
    private TimeStampedValue lastValue;

    /// <summary>
    /// Created on first use, so the tap count of a subclass override applies.
    /// </summary>
    private FIRFilter _filter;

    private FIRFilter Filter => this._filter ?? (this._filter = new FIRFilter(this.NumberOfFilterTaps));

    /// <summary>
    /// Seven taps give light smoothing; subclasses may widen the window.
    /// </summary>
    protected virtual int NumberOfFilterTaps
    {
        get => 7;
    }
}
