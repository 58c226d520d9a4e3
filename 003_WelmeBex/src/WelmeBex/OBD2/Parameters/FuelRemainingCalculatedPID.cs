/*
 * Estimates the fuel left in litres from the fuel level percentage and the configured tank
 * capacity in gallons. Each result is smoothed with a 305-tap filter.
 */
using WelmeBex.OBD2.Filter;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Parameters.Parser;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.General;
using static WelmeBex.OBD2.Parameters.SAEPIDs;

namespace WelmeBex.OBD2.Parameters;

public partial class FuelRemainingCalculatedPID : CalculatedPID
{
    private FIRFilter _filter;

    /// <summary>
    /// Built on the first response and kept, so the smoothing history carries across responses.
    /// </summary>
    private FIRFilter Filter => this._filter ?? (this._filter = new FIRFilter(305));

    internal FuelRemainingCalculatedPID()
        : base(Strings.FuelRemainingText, UnitCategory.FluidVolume, new UnitedBounds(new Bounds(0, 200)))
    {
    }

    public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.FuelLevelInput };

    /// <summary>
    /// The fuel level's share of the tank's capacity, in litres, smoothed.
    /// </summary>
    protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
    {
        // Example: 50 % of a 15 gallon tank is 0.5 × 15 × 3.785411784 ≈ 28.39 litres before
        // filtering.
        double litres = pidResponse.ValueMetric / 100 * settings.FuelTankCapacity * LitresPerGallon;
        return new PIDResponse(this, pidResponse.Time, this.Filter.Filter(litres));
    }

    internal const double LitresPerGallon = 3.785411784;
}
