using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Data.DataItems;
using WelmeBex.Mvvm.Common;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.Services;
using WelmeBex.Mvvm.Services.PageNavigation;
using WelmeBex.Resources;
using WelmeBex.Utilities.Actions;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;
using WelmeBex.Utilities.Messaging;

namespace WelmeBex.Mvvm.ViewModels.Dashboards
{
    /// <summary>
    /// The ViewModel for the Select-gauge-style screen.
    /// </summary>
    public partial class SelectNewDisplayStyleViewModel : AddNewDisplayViewModel
    {
        #region Fields

        /// <summary>
        /// Preferences and the directory service are held for building the style rows.
        /// </summary>
        private readonly Preferences preferences;
        private readonly IDirectoryService directoryService;
        /// <summary>
        /// Responder handed to push-button gauges that are created from a style row.
        /// </summary>
        private readonly IUserInitiatedActionHandler pushButtonGaugeResponder;
        /// <summary>
        /// Styles are grouped into rows for display; the list is not readonly because it can be
        /// replaced through the setter.
        /// </summary>
        private List<DashboardGaugeStyleRowGroup> gaugeStyles;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the gauge styles.
        /// </summary>
        public List<DashboardGaugeStyleRowGroup> GaugeStyles { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets the selected gauge style.
        /// </summary>
        public GaugeStyle SelectedGaugeStyle { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        #endregion

        /// <summary>
        /// Invoked when the user taps a style row; the row passed in carries the style that was
        /// chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [RelayCommand]
        private void RowSelected(DashboardGaugeStyleRow row)
        {
        }
    }
}
