using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Dashboards
{
    /// <summary>
    /// The enhanced PIDs that a dashboard item monitors.
    /// </summary>
    public class EnhancedPIDInformation
    {
        public EnhancedPIDInformation(PID[] requiredPIDs)
        {
            RequiredPIDs = requiredPIDs;
        }

        public PID[] RequiredPIDs { get; }
    }
}
