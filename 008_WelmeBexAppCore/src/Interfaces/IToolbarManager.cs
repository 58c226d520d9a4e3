using System.Threading.Tasks;
using System.Windows.Input;

namespace WelmeBex.AppCore.Interfaces
{
    /// <summary>
    /// Adds and removes toolbar items by key. The key passed to RemoveToolbarItem must match the
    /// one used in AddToolbarItem.
    /// </summary>
    public interface IToolbarManager
    {
        /// <summary>
        /// Adds a toolbar item
        /// </summary>
        /// <param name="text">The text</param>
        /// <param name="command">The command to execute when pressed.</param>
        /// <param name="key">The toolbar item's key</param>
        void AddToolbarItem(string text, ICommand command, string key);

        /// <summary>
        /// Removes a toolbar item
        /// </summary>
        /// <param name="key">The toolbar item's key</param>
        void RemoveToolbarItem(string key);

        /// <summary>
        /// Shows the toolbar items of the page as it is used.
        /// </summary>
        Task DefaultToolbar();

        /// <summary>
        /// Shows the toolbar items of the page while it is edited.
        /// </summary>
        Task EditToolbar();
    }
}
