/*
 * Response that carries a monitor status info object instead of a number, passing 0 to the base as
 * its numeric value.
 */
namespace WelmeBex.OBD2.Parameters.Responses;

/// <summary>
/// Represents a response to a Monitor_Status_Driving_Cycle only
/// </summary>
public class MonitorStatusInfoPIDResponse : GenericPIDResponse
{
    private readonly MonitorStatusInfo monitorStatusInfo;

    internal MonitorStatusInfoPIDResponse(PID pid, DateTime timeStamp, MonitorStatusInfo monitorStatusInfo)
        : base(pid, timeStamp, 0)
    {
        this.monitorStatusInfo = monitorStatusInfo;
    }

    public MonitorStatusInfo MonitorStatusInfo => this.monitorStatusInfo;
}
