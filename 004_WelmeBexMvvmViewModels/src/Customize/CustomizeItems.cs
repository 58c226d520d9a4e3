namespace WelmeBex.Mvvm.ViewModels.Customize;

/// <summary>
/// The settings of one coding, named by its category.
/// </summary>
public class CustomizeItems(string category) : List<CustomizeItem>
{
    public string Name => category;
}
