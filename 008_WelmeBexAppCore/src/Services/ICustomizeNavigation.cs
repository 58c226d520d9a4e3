using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Provides an option for going to the customize history page.
    /// </summary>
    public interface ICustomizeNavigation
    {
        /// <summary>
        /// Shows the customize history page.
        /// </summary>
        Task OpenCustomizeHistoryPageAsync();
    }
}
