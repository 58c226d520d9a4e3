namespace WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// The value of a PID that the program works out from other PIDs' values, given in both unit
/// systems with the names of its units.
/// </summary>
public class ExternalPIDResponse : PIDResponse
{
    internal ExternalPIDResponse(PID pid, double value, double valueEnglish, WelmeBex.OBD2.Units.Units units)
        : base(pid, DateTime.Now, value, valueEnglish, value)
    {
        this.Units = units;
    }

    public WelmeBex.OBD2.Units.Units Units { get; }
}
