using WelmeBex.Utilities;
using System.Collections.Generic;

namespace WelmeBex.AppCore.Primitives
{
    /// <summary>
    /// Encapsulates the logic needed to update the display with changes from the logged item selection dialog.
    /// </summary>
    public interface ILoggableItemSelectionResult
    {
        /// <summary>
        /// Indicates whether the changes should be applied or not.
        /// </summary>
        bool ShouldApplyChanges { get; }
        /// <summary>
        /// The selected items to apply to the display.
        /// </summary>
        IEnumerable<LoggableItem> SelectedItems { get; }
        /// <summary>
        /// The selected item to select on the display.
        /// </summary>
        LoggableItem SelectedItem { get; }
    }
}
