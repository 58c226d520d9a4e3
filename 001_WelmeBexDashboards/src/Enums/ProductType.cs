namespace WelmeBex.Dashboards.Enums
{
    /// <summary>
    /// How a gauge is had: free, or among the premium gauges that a purchase unlocks.
    /// </summary>
    public enum ProductType
    {
        Freebie,
        Premium,
    }
}

namespace WelmeBex.Dashboards.Enums
{
    /// <summary>
    /// Whether what a designer holds was checked, and how it came out.
    /// </summary>
    public enum DataValidation
    {
        ValidNotChecked,
        Valid,
        Invalid,
    }
}
