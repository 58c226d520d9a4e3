/*
 * Content view whose code only loads its XAML layout and adds no state or behavior.
 */
using WelmeBex.AppCore.Interfaces;
using WelmeBex.OBD2.Interfaces;

namespace OBDFusion.Pages.Common;

public partial class LoggableItemCategoryView : ContentView
{
    #region Constructor

    public LoggableItemCategoryView()
    {
        InitializeComponent();

    }

    #endregion
}
