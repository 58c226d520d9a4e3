namespace WelmeBex.Dashboards.Management
{
    /// <summary>
    /// Imports dashboards.
    /// </summary>
    public interface IDashboardImporter
    {
    }
}
