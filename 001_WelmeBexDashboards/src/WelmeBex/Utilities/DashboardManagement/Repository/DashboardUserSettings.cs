namespace WelmeBex.Utilities.DashboardManagement.Repository;

/// <summary>
/// What the user set up on a dashboard (its file's layout), and the vehicle and number of the
/// dashboard it is saved for.
/// </summary>
public class DashboardUserSettings
{
    public string VehicleId { get; set; }

    public int DashboardNumber { get; set; }

    public string PageLayout { get; set; }
}
