using WelmeBex.AppCore.PIDs;

namespace OBDFusion.Views;

public sealed partial class NameDetailsImageRowDataTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Getters are private, so XAML can assign the templates but other code cannot read them back.
    /// </summary>
    public DataTemplate DefaultTemplate { private get; set; }
    public DataTemplate LargeImageWithTextTemplate { private get; set; }
}
