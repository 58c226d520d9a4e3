namespace WelmeBex.Mvvm.ViewModels.Customize;

/// <summary>
/// The coding changes of one module.
/// </summary>
public class CustomizeHistoryItemsGroupedByModule : List<CustomizeHistoryItem>
{
}
