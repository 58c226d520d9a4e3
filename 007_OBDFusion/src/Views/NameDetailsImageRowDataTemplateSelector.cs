using WelmeBex.AppCore.PIDs;

namespace OBDFusion.Views;

public sealed partial class NameDetailsImageRowDataTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Getters are private, so XAML can assign the templates but other code cannot read them back.
    /// </summary>
    public DataTemplate DefaultTemplate { private get; set; }
    public DataTemplate LargeImageWithTextTemplate { private get; set; }

    /// <summary>
    /// A row with an image shows it large beside its text; any other row takes the default template.
    /// </summary>
    protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
        item is WelmeBex.Mvvm.Core.Primitives.NameDetailsImageRow { MainImageSource: not null } ? LargeImageWithTextTemplate : DefaultTemplate;
}
