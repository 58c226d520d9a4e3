using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Graphing;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.ViewModels.Color;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Logs.Graphing
{
    /// <summary>
    /// ViewModel for a single <see cref="GraphItem"/> in the graph editor.
    /// Wraps a color picker and axis scaling editor, forwarding changes
    /// to the underlying model's <see cref="ChangeTracker"/>.
    /// </summary>
    public class GraphItemViewModel : ObservableViewModel, IPidSelectorInformation
    {
        private readonly UnitSystem unitSystem;
        private readonly ChangeTracker changeTracker;
        private readonly GraphItem graphItem;
        private bool isPidSupported;
        private readonly ColorSelectorViewModel colorSelectorViewModel;
        private AxisScalingViewModel axisScalingViewModel;

        /// <summary>
        /// Constructor for the <see cref="GraphItemViewModel"/>.
        /// Initializes color and axis scaling sub-view-models from the model's configuration.
        /// </summary>
        /// <param name="graphItem">The model this ViewModel wraps</param>
        /// <param name="dialogService">The dialog service used by child view models</param>
        /// <param name="unitSystem">The unit system used for axis calculations</param>
        /// <param name="changeTracker">The change tracker used by child view models</param>
        public GraphItemViewModel(GraphItem graphItem, IDialogService dialogService, UnitSystem unitSystem, ChangeTracker changeTracker)
            : base()
        {
            this.unitSystem = unitSystem;
            this.graphItem = graphItem;
            this.changeTracker = changeTracker;
            // The colour picker and the axis-scaling editor get the same change tracker, so their
            // edits count as changes to this item.
            colorSelectorViewModel = new ColorSelectorViewModel(dialogService, string.Empty, graphItem.Color);
            // Axis scaling is given the whole graph item and the unit system, so it can work out
            // ranges in the current units.
            axisScalingViewModel = new AxisScalingViewModel(graphItem, unitSystem);
            // These subscriptions re-raise child changes on this view model, so bindings to Color
            // and AxisScaling refresh. They are never detached, so the children keep a reference
            // to this view model.
            colorSelectorViewModel.ColorChanged += Color_ColorChanged;
            axisScalingViewModel.PropertyChanged += AxisScaling_PropertyChanged;
        }
        /// <summary>
        /// Gets the underlying <see cref="GraphItem"/> model.
        /// </summary>
        internal GraphItem GraphItem { get => graphItem; }
        /// <summary>
        /// Gets the PID name of the graph item.
        /// </summary>
        public string PidName => graphItem.PidName;
        /// <summary>
        /// Gets the units name at configuration time.
        /// </summary>
        public string UnitsName => graphItem.GetFormattedUnitsNameAtConfigurationTime(unitSystem);
        /// <summary>
        /// Gets or sets whether the PID is supported by the connected vehicle.
        /// </summary>
        public bool IsPidSupported { get => isPidSupported; internal set => SetProperty(ref isPidSupported, value); }
        /// <summary>
        /// Gets or sets whether this graph item is enabled for display.
        /// </summary>
        public bool IsEnabled { get => graphItem.IsEnabled; set => SetProperty(graphItem.IsEnabled, value, graphItem, (m, v) => m.IsEnabled = v); }
        /// <summary>
        /// Gets or sets whether smoothing (interpolation) is applied to the graph line.
        /// </summary>
        public bool IsSmoothingEnabled { get => graphItem.IsSmoothingEnabled; set => SetProperty(graphItem.IsSmoothingEnabled, value, graphItem, (m, v) => m.IsSmoothingEnabled = v); }
        /// <summary>
        /// Gets the color selector ViewModel.
        /// </summary>
        public ColorSelectorViewModel Color => colorSelectorViewModel;
        /// <summary>
        /// Gets the axis scaling ViewModel.
        /// </summary>
        public AxisScalingViewModel AxisScaling => axisScalingViewModel;
        /// <summary>
        /// The item's label, else its PID's name.
        /// </summary>
        public string DisplayName => graphItem.PidLabel ?? graphItem.PidName;
        /// <summary>
        /// The graph the item is on.
        /// </summary>
        public int GraphNumber { get; init; }
        /// <summary>
        /// The item is on the graph being edited.
        /// </summary>
        public bool Selected { get => selected; set => SetProperty(ref selected, value); }
        private bool selected;

        /// <summary>
        /// A view model of the item on the graph of that number; it picks no colour, having no dialog service.
        /// </summary>
        internal static GraphItemViewModel Create(GraphItem graphItem, UnitSystem unitSystem, int graphNumber) =>
            new(graphItem, null!, unitSystem, new ChangeTracker()) { GraphNumber = graphNumber };
        #region Internals

        /// <summary>
        /// Updates the model when a PID is selected from the PID selector.
        /// Copies the selected PID's units name and name to the model.
        /// </summary>
        /// <param name="item">The loggable item selected</param>
        internal void UpdateSelectedPid(LoggableItem item)
        {
            // Only the model is updated here, and no property-changed notification is raised, so
            // bindings to PidName or UnitsName don't refresh on their own.
            graphItem.PidUnitsName = item.Units;
            graphItem.PidName = item.PID.Name;
        }

        #endregion Internals
        #region Event Handlers
        /// <summary>
        /// Handles color changes from the color selector by forwarding to the base class PropertyChanged event.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">Event args</param>
        void Color_ColorChanged(object? sender, EventArgs e) { OnPropertyChanged(nameof(Color)); }
        /// <summary>
        /// Handles PropertyChanged events from the axis scaling ViewModel by forwarding to the base class PropertyChanged event.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="args">Event args</param>
        void AxisScaling_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs args) { OnPropertyChanged(args); }
        #endregion Event Handlers
    }
}
