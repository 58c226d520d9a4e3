namespace WelmeBex.OBD2.Units
{
    /// <summary>
    /// The app's unit system: the one the scan tool converts its values into.
    /// </summary>
    public class UnitSystemProvider(IServiceProvider serviceProvider) : IUnitSystemProvider
    {
        public UnitSystem UnitSystem => ((ScanTool)serviceProvider.GetService(typeof(ScanTool))!).UnitSystem;
    }
}
