namespace OBDFusion.Pages.Common;

/// <summary>
/// A button's title and the page template it opens, with the parameter the page is given.
/// </summary>
public class TemplateButtonResolver(string title, DataTemplate template, object? parameter)
{
    public string Title => title;

    public DataTemplate Template => template;

    public object? Parameter => parameter;
}
