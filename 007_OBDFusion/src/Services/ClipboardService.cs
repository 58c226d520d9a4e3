using Microsoft.Maui.ApplicationModel.DataTransfer;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

/// <summary>
/// The platform's clipboard.
/// </summary>
public sealed class ClipboardService : IClipboardService
{
    public bool HasText => Clipboard.Default.HasText;

    /// <summary>
    /// A platform without a clipboard answers with its error.
    /// </summary>
    public async Task<ClipboardResult> SetTextAsync(string text)
    {
        try
        {
            await Clipboard.Default.SetTextAsync(text);
            return new ClipboardResult(true);
        }
        catch (Exception ex)
        {
            return new ClipboardResult(false, ex.Message);
        }
    }

    public Task<string> GetTextAsync() => Clipboard.Default.GetTextAsync();
}
