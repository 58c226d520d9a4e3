using WelmeBex.Mvvm.Core.ViewModels;
using System.Globalization;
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
        public GaugeLocationEditorViewModel(WelmeBex.Dashboards.SingleDashboardPage dashboardPage, WelmeBex.Dashboards.DashboardItem dashboardItem)
        {
            this.dashboardPage = dashboardPage;
            this.dashboardItem = dashboardItem;
            var location = dashboardItem.Location;
            width = Format(location.WidthPercentage);
            height = Format(location.HeightPercentage);
            left = Format(location.LeftPercentage);
            top = Format(location.TopPercentage);
            isSquare = location.IsSquare;
            ShowIsSquareOption = dashboardItem.CanHaveNonSquareLayout;
        }

        private readonly WelmeBex.Dashboards.SingleDashboardPage dashboardPage;
        private bool isSquare;

        private static string Format(float percent) => Math.Round(percent, NumberOfDecimals).ToString(CultureInfo.CurrentCulture);

        /// <summary>
        /// A field's text as a percentage within its bounds, or null when it is no number.
        /// </summary>
        private static float? Parse(string text, double minimum, double maximum) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out var value) ? (float)Math.Clamp(value, minimum, maximum) : null;

        /// <summary>
        /// Sets a field and marks the screen as changed; a field that is no number in its bounds
        /// shows an error.
        /// </summary>
        private void SetPercent(ref string field, string value, double minimum, double maximum, [CallerMemberName] string propertyName = "")
        {
            if (SetProperty(ref field, value, propertyName))
            {
                changesMade = true;
                UpdateErrors(double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out var number) && number >= minimum && number <= maximum,
                    propertyName, $"{minimum}-{maximum}");
            }
        }

        /// <summary>
        /// Gets whether the is-square option should be displayed.
        /// </summary>
        public bool ShowIsSquareOption { get; }

        /// <summary>
        /// Gets or sets whether the page is landscape or portrait.
        /// </summary>
        public bool IsLandscape
        {
            get => isLandscape;
            set
            {
                if (SetProperty(ref isLandscape, value))
                {
                    In_IsLandscapeChanged?.Invoke(value);
                }
            }
        }

        public bool IsPortrait { get; set; }

        public bool IsPageVisible { get; set; }

        /// <summary>
        /// The orientation last given, for a screen that can't tell its own.
        /// </summary>
        public bool TryGetIsLandscape => isLandscape;

        public event Action<bool>? In_IsLandscapeChanged;

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <remarks>The value is expressed as percent of the dashboard page width.</remarks>
        public string Width { get => width; set => SetPercent(ref width, value, MinWidth, MaxWidth); }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <remarks>The value is expressed as percent of the dashboard page height.</remarks>
        public string Height { get => height; set => SetPercent(ref height, value, MinHeight, MaxHeight); }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <remarks>The value is expressed as percent of the dashboard page width.</remarks>
        public string Left { get => left; set => SetPercent(ref left, value, MinLeft, MaxLeft); }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <remarks>The value is expressed as percent of the dashboard page height.</remarks>
        public string Top { get => top; set => SetPercent(ref top, value, MinTop, MaxTop); }

        /// <summary>
        /// Gets or sets whether to have equal width and height.
        /// </summary>
        public bool IsSquare
        {
            get => isSquare;
            set
            {
                if (SetProperty(ref isSquare, value))
                {
                    changesMade = true;
                }
            }
        }

        /// <summary>
        /// To be called when the user is about to leave this screen: the fields that hold numbers
        /// move and size the gauge, within their bounds, and the page is saved.
        /// </summary>
        public void OnDisappearing()
        {
            if (!changesMade)
            {
                return;
            }

            changesMade = false;
            var location = dashboardItem.Location;
            var newWidth = Parse(width, MinWidth, MaxWidth) ?? location.WidthPercentage;
            var newHeight = isSquare ? newWidth : Parse(height, MinHeight, MaxHeight) ?? location.HeightPercentage;
            var newLeft = Parse(left, MinLeft, MaxLeft) ?? location.LeftPercentage;
            var newTop = Parse(top, MinTop, MaxTop) ?? location.TopPercentage;

            // Values within the tolerance of the stored ones leave the gauge where it is.
            if (Math.Abs(newWidth - location.WidthPercentage) < ComparisonTolerance && Math.Abs(newHeight - location.HeightPercentage) < ComparisonTolerance &&
                Math.Abs(newLeft - location.LeftPercentage) < ComparisonTolerance && Math.Abs(newTop - location.TopPercentage) < ComparisonTolerance &&
                isSquare == location.IsSquare)
            {
                return;
            }

            location.WidthPercentage = newWidth;
            location.HeightPercentage = newHeight;
            location.LeftPercentage = newLeft;
            location.TopPercentage = newTop;
            location.IsSquare = isSquare;
            dashboardItem.ChangesMade(true);
            dashboardPage.InvalidateLayout();
        }
    }
}
