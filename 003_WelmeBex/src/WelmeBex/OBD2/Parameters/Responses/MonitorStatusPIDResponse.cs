/*
 * Response that holds a monitor status object instead of a number; the base gets 0 as its numeric
 * value.
 */
namespace WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// Represents a response to a Monitor_Status_Since_DTCs_Cleared
/// </summary>
public class MonitorStatusPIDResponse : GenericPIDResponse
{
    private readonly MonitorStatus monitorStatus;

    internal MonitorStatusPIDResponse(PID pid, DateTime timeStamp, MonitorStatus monitorStatus)
        : base(pid, timeStamp, 0)
    {
        this.monitorStatus = monitorStatus;
    }

    public MonitorStatus MonitorStatus => this.monitorStatus;
}
