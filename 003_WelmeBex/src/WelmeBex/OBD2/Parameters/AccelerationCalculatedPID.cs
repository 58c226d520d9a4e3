/*
 * Turns successive vehicle speed readings into acceleration. Each speed response is paired with
 * the previous one, and the speed change (km/h divided by 3.6 to give m/s) is divided by the
 * seconds between them. The result then goes through a FIRFilter whose tap count a subclass can
 * override.
 */
using WelmeBex.OBD2.Filter;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.General;
using static WelmeBex.OBD2.Parameters.SAEPIDs;

namespace WelmeBex.OBD2.Parameters;

public partial class AccelerationCalculatedPID : CalculatedPID
{
    internal AccelerationCalculatedPID()
        : this(Strings.AccelerationText)
    {
    }

    protected AccelerationCalculatedPID(string name)
        : base(name, UnitCategory.Acceleration, new UnitedBounds(new Bounds(-10, 10)))
    {
    }

    public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.VehicleSpeed };

    /// <summary>
    /// The change of speed between two readings over the time between them, in m/s², smoothed.
    /// </summary>
    protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
    {
        var value = new TimeStampedValue(pidResponse.Time, pidResponse.ValueMetric);
        TimeStampedValue last = this.lastValue;
        this.lastValue = value;
        double seconds = (value.Time - last.Time).TotalSeconds;
        // A first reading (default time) or a zero or backward time step gives no value. lastValue
        // is already updated, so the next reading still pairs with this one.
        if (last.Time == default || seconds <= 0)
        {
            return null;
        }
        // Example: 36 km/h then 54 km/h one second later gives (54 - 36) / 3.6 / 1 = 5 m/s² before
        // filtering.
        return new PIDResponse(this, pidResponse.Time, this.Filter.Filter((value.Value - last.Value) / 3.6 / seconds));
    }

    private TimeStampedValue lastValue;

    private FIRFilter _filter;

    /// <summary>
    /// Built on first use, so it takes the tap count a subclass overrides.
    /// </summary>
    private FIRFilter Filter => this._filter ?? (this._filter = new FIRFilter(this.NumberOfFilterTaps));

    protected virtual int NumberOfFilterTaps
    {
        get => 7;
    }
}
