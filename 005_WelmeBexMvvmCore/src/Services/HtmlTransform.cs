namespace WelmeBex.Mvvm.Core.Services;

/// <summary>
/// Joins an HTML page with its style and script into one page.
/// </summary>
public static class HtmlTransform
{
    public static string Transform(string html, string css, string javaScript)
    {
        string head = $"<style>\n{css}\n</style>\n<script>\n{javaScript}\n</script>\n";
        int end = html.IndexOf("</head>", StringComparison.OrdinalIgnoreCase);
        return end < 0 ? head + html : html.Insert(end, head);
    }
}
