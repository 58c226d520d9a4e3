/*
 * Wraps a numeric response as an emissions-requirements value. The number is truncated to int and
 * cast to the enum, and the description reads as the value, a colon, then the enum name.
 */
using System;
namespace WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// Represents a response to a bit-mapped emissions status value
/// </summary>
public class EmissionsRequirementsPIDResponse : PIDResponse
{
    internal EmissionsRequirementsPIDResponse(PID pid, DateTime timeStamp, double numericValue)
        : base(pid, timeStamp, numericValue)
    {
        this.emissionsRequirements = (EmissionsRequirements)(int)numericValue;
    }

    private readonly EmissionsRequirements emissionsRequirements;

    public EmissionsRequirements EmissionsRequirements => this.emissionsRequirements;

    public override string ValueDescription => $"{this.Value}: {this.emissionsRequirements}";

    public override bool HasValueDescription { get => true; }
}
