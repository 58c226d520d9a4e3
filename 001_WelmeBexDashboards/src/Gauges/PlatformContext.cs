namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// Provides access to platform specific functionality.
  /// </summary>
  public class PlatformContext
  {
    private static PlatformContext instance;

    private PlatformContext()
    {
    }

    /// <summary>
    /// Created lazily on first access. The ??= is not locked, so two threads racing here could each
    /// build an instance.
    /// </summary>
    public static PlatformContext Instance => instance ??= new PlatformContext();

    /// <summary>
    /// Device pixels per unit the gauges draw in; the canvases here take device-independent
    /// units, so one.
    /// </summary>
    public double ScreenDensity() => 1.0;

    /// <summary>
    /// The app's maps, which it registers with its services.
    /// </summary>
    public IMapProviderService MapProviderService => WelmeBex.Maui.ServiceHelper.GetRequiredService<IMapProviderService>();
  }
}
