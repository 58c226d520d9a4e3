/*
 * Reads and writes clipboard text asynchronously; writing text gives back a ClipboardResult.
 */
using System.Threading.Tasks;
using WelmeBex.AppCore.Primitives;

namespace WelmeBex.AppCore.Services
{
    public interface IClipboardService
    {
        bool HasText { get; }

		Task<ClipboardResult> SetTextAsync(string text);
        Task<string> GetTextAsync();
    }
}
