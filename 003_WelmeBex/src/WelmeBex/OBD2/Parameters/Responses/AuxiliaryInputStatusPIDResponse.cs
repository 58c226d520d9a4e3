using System;
namespace WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// Represents a response to a PID with one or more bit-mapped states.
/// </summary>
public class AuxiliaryInputStatusPIDResponse : PIDResponse
{
    internal AuxiliaryInputStatusPIDResponse(PID pid, DateTime timeStamp, double numericValue)
        : base(pid, timeStamp, numericValue)
    {
        this.auxiliaryInputStatus = (AuxiliaryInputStatus)(int)numericValue;
    }

    /// <summary>
    /// The decoded auxiliary input state.
    /// </summary>
    private readonly AuxiliaryInputStatus auxiliaryInputStatus;

    public AuxiliaryInputStatus AuxiliaryInputStatus => this.auxiliaryInputStatus;

    /// <summary>
    /// Shows the number and its decoded state, for example "1: …".
    /// </summary>
    public override string ValueDescription => $"{this.Value}: {this.auxiliaryInputStatus}";

    public override bool HasValueDescription { get => true; }
}
