namespace WelmeBex.Mvvm.ViewModels.Customize;

/// <summary>
/// The codings of a module, a group per coding.
/// </summary>
public class CustomizeItemsGroupedByCategory : List<CustomizeItems>, IItemGroupedByName<CustomizeItems>
{
}
