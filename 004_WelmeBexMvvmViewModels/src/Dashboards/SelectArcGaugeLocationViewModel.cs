using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Data;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Dashboards.Gauges.Scripting;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using WelmeBex.Utilities.Extensions;
using WelmeBex.Utilities.Settings;
using WelmeBex.WebServices;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards
{
    /// <summary>
    /// The ViewModel for the Select-Arc-Gauge-Location screen.
    /// </summary>
    public partial class SelectArcGaugeLocationViewModel : AddNewDisplayViewModel
    {
        #region Fields

        /// <summary>
        /// Preferences are held so that settings can be read while the location options are built.
        /// </summary>
        private readonly Preferences preferences;
        /// <summary>
        /// One option per arc location; the table binds to this list.
        /// </summary>
        private readonly List<ArcGaugeLocationOption> locationOptions = [];
        #endregion

        /// <summary>
        /// Gets the selected location.
        /// </summary>
        public ArcGaugeLocation SelectedLocation { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets the list of location options.
        /// </summary>
        public List<ArcGaugeLocationOption> LocationOptions { [MethodImpl(MethodImplOptions.NoInlining)] get; }


        /// <summary>
        /// Invoked when the user taps a row in the location table; the row passed in is the chosen
        /// option.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [RelayCommand]
        private void RowSelected(ArcGaugeLocationOption row)
        {
        }
    }

    /// <summary>
    /// Represents an arc-gauge location option to display in the Select-Arc-Gauge-Location-Page
    /// table.
    /// </summary>
    public class ArcGaugeLocationOption : ObservableViewModel
    {
        #region Fields

        /// <summary>
        /// Backing values for the init-only properties; they are fixed once the row is created.
        /// </summary>
        private readonly string name;
        private readonly ArcGaugeLocation location;
        private readonly GaugeView gaugeView;
        /// <summary>
        /// The only mutable state of a row, so that the table can show which row is selected.
        /// </summary>
        private bool isSelected;
        #endregion

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] init { } }

        /// <summary>
        /// Gets the arc-gauge location.
        /// </summary>
        public ArcGaugeLocation Location { [MethodImpl(MethodImplOptions.NoInlining)] init { } }

        /// <summary>
        /// Gets the gauge view.
        /// </summary>
        public GaugeView GaugeView { [MethodImpl(MethodImplOptions.NoInlining)] init { } }

        /// <summary>
        /// Gets or sets whether the row is selected.
        /// </summary>
        public bool IsSelected { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
    }
}
