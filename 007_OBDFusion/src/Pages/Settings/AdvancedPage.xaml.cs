using CommunityToolkit.Mvvm.Messaging;
using OBDFusion.Pages.Common;
using OBDFusion.PageModels.Settings;
using OBDFusion.Resources;
using OBDFusion.Services;
using OBDFusion.Services.ViewModules;
using WelmeBex.AppCore.Services;
using WelmeBex.Graphing;
using WelmeBex.Mvvm.ViewModels.Grids;
using WelmeBex.Mvvm.Views;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.AdapterCommands;
using WelmeBex.Utilities;
using Syncfusion.Maui.Expander;
using Syncfusion.Maui.ListView;
using SingleOptionItem = WelmeBex.Mvvm.Core.Primitives.SingleOptionItem;

namespace OBDFusion.Pages.Settings;

public class AdvancedPage : LifecycleContentPage
{
    #region Subclasses

    /// <summary>
    /// Wraps a caller-owned list so that setting Value replaces its contents in place rather than
    /// swapping the list.
    /// </summary>
    private class MultilineList(List<string> initialList)
    {
        internal string Value
        {
            // Clears before adding, so each assignment leaves exactly the lines of the new text; a
            // null list makes the setter do nothing.
            set
            {
                initialList?.Clear();
                initialList?.AddRange(value.ToLines());
            }
        }
    }

    #endregion
}
