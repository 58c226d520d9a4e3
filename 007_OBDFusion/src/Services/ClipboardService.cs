using Microsoft.Maui.ApplicationModel.DataTransfer;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

/// <summary>
/// The platform's clipboard.
/// </summary>
public sealed class ClipboardService : IClipboardService
{
    public bool HasText => Clipboard.Default.HasText;

    public Task SetTextAsync(string text) => Clipboard.Default.SetTextAsync(text);

    public Task<string> GetTextAsync() => Clipboard.Default.GetTextAsync();
}
