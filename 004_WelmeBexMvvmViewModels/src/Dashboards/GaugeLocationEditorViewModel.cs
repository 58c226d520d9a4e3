using WelmeBex.Mvvm.Core.ViewModels;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards
{
    /// <summary>
    /// The ViewModel for editing the size of a <see cref="Dashboards.SingleDashboardPage"/>
    /// <see cref="Dashboards.Gauges.GaugeView"/>.
    /// </summary>
    /// <remarks>The input fields support decimal point.</remarks>
    public class GaugeLocationEditorViewModel : ObservableValidatorViewModel
    {
        #region Fields

        /// <summary>
        /// Width and height are bounded to 10-100 percent of the page, so a gauge can never shrink
        /// below a tenth of the page or extend past its full size.
        /// </summary>
        public const double MinWidth = 10;
        public const double MaxWidth = 100;
        public const double MinHeight = 10;
        public const double MaxHeight = 100;
        /// <summary>
        /// Left and top are bounded to 0-100 percent of the page, measured from the page's left and
        /// top edges.
        /// </summary>
        public const double MinLeft = 0;
        public const double MaxLeft = 100;
        public const double MinTop = 0;
        public const double MaxTop = 100;
        /// <summary>
        /// Tolerance used when comparing floating-point percentages, so that values differing by
        /// less than 0.001 are treated as equal.
        /// </summary>
        private const float ComparisonTolerance = .001f;
        /// <summary>
        /// Percentages are shown with two decimals, for example 33.333 is displayed as 33.33.
        /// </summary>
        private const int NumberOfDecimals = 2;

        private readonly WelmeBex.Dashboards.DashboardItem dashboardItem;
        /// <summary>
        /// Set when any field is edited, so that leaving the screen can tell whether there is
        /// anything to apply.
        /// </summary>
        private bool changesMade;
        private bool isLandscape;
        /// <summary>
        /// The fields are held as strings because the inputs accept free text with a decimal point;
        /// they are parsed and range-checked before use.
        /// </summary>
        private string width;
        private string height;
        private string left;
        private string top;
        #endregion

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GaugeLocationEditorViewModel"/> class.
        /// </summary>
        /// <param name="dashboardPage">The <see cref="Dashboards.SingleDashboardPage"/>
        /// the specified <see cref="Dashboards.Gauges.GaugeView"/> belongs to.</param>
        /// <param name="dashboardItem">The <see cref="Dashboards.DashboardItem"/> for
        /// which the size will be edited.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GaugeLocationEditorViewModel(WelmeBex.Dashboards.SingleDashboardPage dashboardPage, WelmeBex.Dashboards.DashboardItem dashboardItem)
        {
        }

        /// <summary>
        /// Gets whether the is-square option should be displayed.
        /// </summary>
        public bool ShowIsSquareOption { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets or sets whether the page is landscape or portrait.
        /// </summary>
        public bool IsLandscape { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <remarks>The value is expressed as percent of the dashboard page width.</remarks>
        public string Width { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <remarks>The value is expressed as percent of the dashboard page height.</remarks>
        public string Height { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <remarks>The value is expressed as percent of the dashboard page width.</remarks>
        public string Left { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <remarks>The value is expressed as percent of the dashboard page height.</remarks>
        public string Top { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets or sets whether to have equal width and height.
        /// </summary>
        public bool IsSquare { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// To be called when the user is about to leave this screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnDisappearing() 
        {
        }
    }
}
