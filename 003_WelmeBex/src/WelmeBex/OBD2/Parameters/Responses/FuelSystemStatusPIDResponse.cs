/*
 * Turns a numeric response into a fuel system status by truncating it to int and casting it to the
 * enum. The description pairs Value with the status, which shows as a number when the enum has no
 * name for it.
 */
using System;
namespace WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// Represents the FuelSystemStatus class
/// </summary>
public class FuelSystemStatusPIDResponse : PIDResponse
{
    internal FuelSystemStatusPIDResponse(PID pid, DateTime timeStamp, double numericValue)
        : base(pid, timeStamp, numericValue)
    {
        this.fuelSystemStatus = (FuelSystemStatus)(int)numericValue;
    }

    private readonly FuelSystemStatus fuelSystemStatus;

    public FuelSystemStatus FuelSystemStatus => this.fuelSystemStatus;

    public override string ValueDescription => $"{this.Value}: {this.fuelSystemStatus}";

    public override bool HasValueDescription { get => true; }
}
