using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace WelmeBex.Utilities;

/// <summary>
/// Text written as a PDF.
/// </summary>
public static class PdfText
{
    /// <summary>
    /// A line of text each line, on as many A4 pages as it takes; one blank page for no lines.
    /// A character that the standard font lacks is written '?', the degree sign "deg".
    /// </summary>
    public static byte[] FromLines(IEnumerable<string> lines)
    {
        var builder = new PdfDocumentBuilder();
        PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
        PdfPageBuilder? page = null;
        double y = 0;
        var writable = new Dictionary<char, bool>();
        foreach (string line in lines)
        {
            if (page == null || y < 40)
            {
                page = builder.AddPage(PageSize.A4);
                y = page.PageSize.Height - 50;
            }
            string text = string.Concat(line.Select(c => c < 0x80 || (writable.TryGetValue(c, out bool known) ? known : writable[c] = canWrite(page, font, c)) ? c.ToString() : c == '°' ? "deg" : "?"));
            page.AddText(text, 10, new PdfPoint(40, y), font);
            y -= 14;
        }
        if (page == null)
            builder.AddPage(PageSize.A4);
        return builder.Build();
    }

    private static bool canWrite(PdfPageBuilder page, PdfDocumentBuilder.AddedFont font, char c)
    {
        try
        {
            page.MeasureText(c.ToString(), 10, new PdfPoint(0, 0), font);
            return true;
        }
        catch (InvalidOperationException)
        {
            return false;
        }
    }
}
