using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Graphing;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Services;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace WelmeBex.Mvvm.ViewModels.Logs.Graphing
{
    public partial class GraphConfigurationViewModel : ObservableValidatorViewModel, ICloseableAsync
    {
        public const double MinTimeWindow = 1d;
        public const double MaxTimeWindow = 9999d;
        private const int FontSizeMaxNumberOfDecimalPlaces = 2;
        private const int TimeWindowMaxNumberOfDecimalPlaces = 2;
        private readonly IFilePathService filePathService;
        private readonly INavigationService navigationService;
        private readonly IErrorService errorService;
        private GraphSettings graphSettings;
        private GraphConfiguration graphConfiguration;
        private GraphConfiguration originalGraphConfiguration;
        private bool userCanceled;
        protected readonly ChangeTracker changeTracker;
        private string timeWindow;
        private bool displayLegend;
        private bool displayXAxisLabels;
        private bool displayYAxisLabels;
        private string axisTitleFontSize;
        private string axisNumberLabelsFontSize;
        private string legendLabelFontSize;
        private int numberOfRows;
        private int numberOfColumns;
        private bool graphLayoutRefreshRequired;
        /// <summary>
        /// Occurs when a view model is ready to be closed
        /// </summary>
        public event AsyncEventHandler? CloseRequested;
        /// <summary>
        /// The constructor for the <see cref="GraphConfigurationViewModel"/> class
        /// </summary>
        /// <param name="filePathService">The service used to retrieve file paths for saved graphing configurations</param>
        /// <param name="navigationService">The navigation service</param>
        /// <param name="errorService">The error service to be used by the base class</param>
        public GraphConfigurationViewModel(IFilePathService filePathService, INavigationService navigationService, IErrorService errorService)
            : base()
        {
            this.filePathService = filePathService;
            this.navigationService = navigationService;
            this.errorService = errorService;
            changeTracker = new();
        }
        /// <summary>
        /// A <see cref="GraphConfiguration"/> object with all the settings that can be user changeable
        /// </summary>
        public GraphConfiguration GraphConfiguration => graphConfiguration;
        /// <summary>
        /// The required time window for graphing
        /// </summary>
        [Required]
        [Range(MinTimeWindow, MaxTimeWindow, ErrorMessageResourceType = typeof(Properties.StringResources), ErrorMessageResourceName = nameof(Properties.StringResources.MinOrMaxValueInvalid))]
        public string TimeWindow { get => timeWindow; set => SetProperty(ref timeWindow, value, graphConfiguration, (t, v) => t.TimeWindow = v); }
        /// <summary>
        /// Determines if the legend should be display or not. It will only be displayed
        /// for graphs with more than one PID on them.
        /// </summary>
        public bool DisplayLegend { get => displayLegend; set => SetProperty(ref displayLegend, value, graphConfiguration, (t, v) => t.DisplayLegend = v); }
        /// <summary>
        /// Determines if the X axis labels should be displayed or not
        /// </summary>
        public bool DisplayXAxisLabels { get => displayXAxisLabels; set => SetProperty(ref displayXAxisLabels, value, graphConfiguration, (t, v) => t.DisplayXAxisLabels = v); }
        /// <summary>
        /// Determines if the Y axis labels should be displayed or not
        /// </summary>
        public bool DisplayYAxisLabels { get => displayYAxisLabels; set => SetProperty(ref displayYAxisLabels, value, graphConfiguration, (t, v) => t.DisplayYAxisLabels = v); }
        /// <summary>
        /// Sets the font sitze of the axis titles.
        /// Constrains the allowable values based on a range. Also only allows 2 digits after the decimal point.
        /// </summary>
        [Range(GraphConfiguration.MinFontSize, GraphConfiguration.MaxFontSize, ErrorMessageResourceType = typeof(Properties.StringResources), ErrorMessageResourceName = nameof(Properties.StringResources.MinOrMaxValueInvalid))]
        public string AxisTitleFontSize { get => axisTitleFontSize; set => SetProperty(ref axisTitleFontSize, value, graphConfiguration, (t, v) => t.AxisTitleFontSize = v, true, FontSizeMaxNumberOfDecimalPlaces); }
        /// <summary>
        /// Sets the font sitze of the axis numeric labels.
        /// Constrains the allowable values based on a range. Also only allows 2 digits after the decimal point.
        /// </summary>
        [Range(GraphConfiguration.MinFontSize, GraphConfiguration.MaxFontSize, ErrorMessageResourceType = typeof(Properties.StringResources), ErrorMessageResourceName = nameof(Properties.StringResources.MinOrMaxValueInvalid))]
        public string AxisNumberLabelsFontSize { get => axisNumberLabelsFontSize; set => SetProperty(ref axisNumberLabelsFontSize, value, graphConfiguration, (t, v) => t.AxisNumberLabelsFontSize = v, true, FontSizeMaxNumberOfDecimalPlaces); }
        /// <summary>
        /// Sets the font sitze of the legend labels.
        /// Constrains the allowable values based on a range. Also only allows 2 digits after the decimal point.
        /// </summary>
        [Range(GraphConfiguration.MinFontSize, GraphConfiguration.MaxFontSize, ErrorMessageResourceType = typeof(Properties.StringResources), ErrorMessageResourceName = nameof(Properties.StringResources.MinOrMaxValueInvalid))]
        public string LegendLabelFontSize { get => legendLabelFontSize; set => SetProperty(ref legendLabelFontSize, value, graphConfiguration, (t, v) => t.LegendLabelFontSize = v, true, FontSizeMaxNumberOfDecimalPlaces); }
        /// <summary>
        /// Options for the number of rows that can be selected from the UI selection
        /// </summary>
        public virtual int[] NumberOfRowsOptions => column2Sequence;
        /// <summary>
        /// Options for the number of columns that can be selected from the UI selection
        /// </summary>
        public virtual int[] NumberOfColumnsOptions => column2Sequence;
        /// <summary>
        /// Sets the number of rows for the graph layout
        /// </summary>
        public int NumberOfRows { get => numberOfRows; set => SetProperty(ref numberOfRows, value, graphConfiguration, (t, v) => t.GraphLayout.NumberOfRows = v); }
        /// <summary>
        /// Sets the number of columnss for the graph layout
        /// </summary>
        public int NumberOfColumns { get => numberOfColumns; set => SetProperty(ref numberOfColumns, value, graphConfiguration, (t, v) => t.GraphLayout.NumberOfColumns = v); }
        /// <summary>
        /// Changes are applied only when something was edited (a property, or a graph edited or moved
        /// in the configuration field) and every validated property passes, so an untouched dialog
        /// skips validation and a failing field blocks saving.
        /// </summary>
        private bool ShouldApplyChanges => (changeTracker.ChangesMade || !graphConfiguration.Graphs.SequenceEqual(originalGraphConfiguration.Graphs)) && ValidateAllPropertiesAndTrack();
        /// <summary>
        /// Indicates if the graph layout has required a refresh
        /// </summary>
        public bool GraphLayoutRefreshRequired { get => graphLayoutRefreshRequired; set => graphLayoutRefreshRequired = value; }
        /// <summary>
        /// Sets the configuration for the <see cref="GraphConfigurationViewModel"/>
        /// </summary>
        /// <param name="settings">The settings to use</param>
        /// <param name="configuration">The configuration to user</param>
        public void SetConfiguration(GraphSettings settings, GraphConfiguration configuration)
        {
            graphSettings = settings;
            originalGraphConfiguration = configuration;
            // Edits go to a copy so that cancelling can fall back to the untouched original, which
            // stays the same instance the caller passed in.
            graphConfiguration = configuration.Copy();
            // Property fields are filled from the original, so at this point they match the copy
            // as well.
            ResetProperties(originalGraphConfiguration);
            GraphLayoutRefreshRequired = false;
        }
        /// <summary>
        /// A command to save the current configuration and close the dialog
        /// </summary>
        [ExcludeFromCodeCoverage(Justification = "Not called in unit tests due to cancel doing nothing to them")]
        [RelayCommand(AllowConcurrentExecutions = false, FlowExceptionsToTaskScheduler = true)]
        async Task OKAsync()
        {
            // If nothing changed or validation fails, the dialog stays open and nothing is saved.
            if (ShouldApplyChanges)
            {
                await graphConfiguration.SaveAsync(graphSettings.GetGraphFilePath(filePathService, FilePathDirectory.GraphingFull));
                // OnCloseRequested saves the configuration again before raising CloseRequested, so
                // the file is written twice on this path.
                await OnCloseRequested();
            }
        }
        /// <summary>
        /// A command to close the dialog without saving any changes
        /// </summary>
        [RelayCommand]
        [ExcludeFromCodeCoverage(Justification = "Not called in unit tests due to cancel doing nothing to them")]
        async Task CancelAsync()
        {
            // Restoring the original means the save inside OnCloseRequested writes the unedited
            // configuration.
            graphConfiguration = originalGraphConfiguration;
            userCanceled = true;
            await OnCloseRequested();
        }

        /// <summary>
        /// A command to start the edit graph process
        /// </summary>
        [RelayCommand(AllowConcurrentExecutions = false, FlowExceptionsToTaskScheduler = true)]
        [ExcludeFromCodeCoverage(Justification = "Not called in unit tests due to method requiring access to a UI thread")]
        async Task EditGraphAsync(GraphRowColumn graphRowColumn)
        {
            // The edit runs on the main thread because it opens a modal page. Errors are shown by
            // the error service, not thrown, and a false result sends the failure handler.
            var success = await errorService.RunAndShowErrorsAsync(async () => await UIDispatcher.InvokeOnMainThreadAsync(async () => await OnEditGraphAsyncCompleted(graphRowColumn)));
            if (!success)
            {
                await OnEditGraphAsyncFailed(graphRowColumn.AsGraphKey());
            }
        }

        /// <summary>
        /// A command to start the move graph process
        /// </summary>
        [RelayCommand(AllowConcurrentExecutions = false, FlowExceptionsToTaskScheduler = true)]
        async Task MoveGraph(MoveGraphCommandParameters parameters)
        {
            // Same pattern as editing: the move prompts the user, so it runs on the main thread
            // with errors reported through the error service.
            var success = await errorService.RunAndShowErrorsAsync(async () => await UIDispatcher.InvokeOnMainThreadAsync(async () => await OnMoveGraphAsyncCompleted(parameters)));
            if (!success)
            {
                await OnMoveGraphAsyncFailed(parameters);
            }
        }
        /// <summary>
        /// Called when the view model should be requested to be closed
        /// </summary>
        protected virtual async Task OnCloseRequested()
        {
            // This always saves GraphConfiguration, which after a cancel is the original again,
            // before any subscriber closes the view.
            await GraphConfiguration.SaveAsync(graphSettings.GetGraphFilePath(filePathService, FilePathDirectory.GraphingFull));
            if (CloseRequested != null)
                await CloseRequested.InvokeAsync(this);
        }

        public Task CloseAsync() => CancelAsync();

        /// <summary>
        /// Any property set outside a reset counts as a change.
        /// </summary>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            changeTracker.SetChanged(true);
        }

        #region Private Methods
        static readonly int[] column2Sequence = [1, 2];

        /// <summary>
        /// Fills the fields from the configuration; this counts as no change.
        /// </summary>
        void ResetProperties(GraphConfiguration configuration)
        {
            changeTracker.Pause();
            TimeWindow = configuration.TimeWindow.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DisplayLegend = configuration.DisplayLegend;
            DisplayXAxisLabels = configuration.DisplayXAxisLabels;
            DisplayYAxisLabels = configuration.DisplayYAxisLabels;
            AxisTitleFontSize = configuration.AxisTitleFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture);
            AxisNumberLabelsFontSize = configuration.AxisNumberLabelsFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture);
            LegendLabelFontSize = configuration.LegendLabelFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture);
            NumberOfRows = configuration.GraphLayout.NumberOfRows;
            NumberOfColumns = configuration.GraphLayout.NumberOfColumns;
            changeTracker.Resume();
        }

        /// <summary>
        /// Shows the configuration as it now is, and redraws the layout.
        /// </summary>
        Task OnResetRequested()
        {
            ResetProperties(graphConfiguration);
            GraphLayoutRefreshRequired = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Moves a graph item from one graph to another
        /// </summary>
        /// <param name="parameters">Movement parameters</param>
        /// <returns>Nothing</returns>
        /// <exception cref="ArgumentOutOfRangeException">if the from or to parameters are not vaid or within range of the number of graphs in the configuration</exception>
        async Task OnMoveGraphAsyncCompleted(MoveGraphCommandParameters? parameters)
        {
            // A null parameter set gives -1 for both graph numbers, so it fails the range check
            // below rather than throwing a null reference.
            var fromGraphNumber = parameters?.FromGraph ?? -1;
            var toGraphNumber = parameters?.ToGraph ?? -1;
            var move = parameters?.Move ?? true;
            // Both indices must fall inside Graphs, and moving a graph onto itself is rejected.
            // With 4 graphs, from 0 to 3 is valid, but 4 to 0 or 2 to 2 is not.
            var isValid = parameters != null && fromGraphNumber >= 0 && fromGraphNumber < graphConfiguration.Graphs.Length && toGraphNumber >= 0 && toGraphNumber < graphConfiguration.Graphs.Length && fromGraphNumber != toGraphNumber;

            // The repeated null test lets the compiler treat parameters as non-null from here on.
            if (!isValid || parameters == null)
                throw new ArgumentOutOfRangeException(nameof(parameters), Properties.StringResources.InvalidMoveBetweenLayouts);
            // Changes are built on a mutable wrapper and only replace graphConfiguration at the
            // end, so a failure partway through leaves the current configuration untouched.
            var mutableConfiguration = new MutableGraphConfiguration(graphConfiguration);
            var oldGraph = mutableConfiguration.Graphs[fromGraphNumber];

            // An item is picked when its PID name or its label is in MatchingItems. The query
            // reads the original graph's item list, so removing items from the source graph below
            // does not disturb this loop.
            foreach (var item in oldGraph.GraphItems.Where(item => parameters!.MatchingItems.Contains(item.PidName) || parameters!.MatchingItems.Contains(item.PidLabel)))
            {
                var titleText = "";
                do
                {
                    // The prompt is pre-filled with the label, or the PID name if there is no
                    // label. A null result means the user chose Skip.
                    titleText = await navigationService.DisplayInputBoxAsync(Properties.StringResources.GraphTitle,
                            $"'{item.PidName}: {item.PidLabel}' {Properties.StringResources.WhatWouldYouLikeToNameGraph}", Properties.StringResources.OK,
                            Properties.StringResources.SkipItem, item.PidLabel ?? item.PidName);
                    // Skip leaves the prompt loop, and the next item is asked for, so only this
                    // item stays where it was.
                    if (titleText == null)
                        break;
                    else if (!string.IsNullOrWhiteSpace(titleText))
                    {
                        var items = mutableConfiguration.Graphs[toGraphNumber].GraphItems;
                        // The item is appended to the target graph under the name the user
                        // entered. Graphs are records, so this replaces the graph with a new one
                        // instead of changing it.
                        mutableConfiguration.Graphs[toGraphNumber] = mutableConfiguration.Graphs[toGraphNumber] with { GraphItems = [.. items, item with { PidLabel = titleText }] };
                        if (move)
                        {
                            var sourceGraph = mutableConfiguration.Graphs[fromGraphNumber];
                            // Except also drops duplicates from the source list, not just this
                            // item.
                            mutableConfiguration.Graphs[fromGraphNumber] = sourceGraph with { GraphItems = sourceGraph.GraphItems.Except([item]).ToArray() };
                        }
                    }
                }
                while (string.IsNullOrWhiteSpace(titleText));
            }
            // Only now does the view model adopt the result. Skipping early still keeps the items
            // that were processed before the skip.
            graphConfiguration = mutableConfiguration.AsGraphConfiguration;
        }

        async Task OnMoveGraphAsyncFailed(MoveGraphCommandParameters? parameters)
        {
            await navigationService.DisplayAlert(Properties.StringResources.UnexpectedError, Properties.StringResources.PleaseReportIssue, Properties.StringResources.OK);
        }

        async Task OnEditGraphAsyncCompleted(GraphRowColumn graphRowColumn)
        {
            var graphKey = graphRowColumn.AsGraphKey();
            var graphNumber = graphConfiguration.GetGraphNumber(graphKey);
            // A graph number of 0 or below means nothing is edited. That covers key-not-found
            // results and graph number 0 itself.
            if (graphNumber > 0)
            {
                // The modal dialog edits graphConfiguration for this key, and its bool result
                // reports whether the graph was deleted.
                var wasDeleted = await navigationService.Log.OpenEditGraphAsync(graphConfiguration, graphNumber);
                if (wasDeleted)
                {
                    // After a deletion the view model resets on the main thread. Any error is
                    // shown, not rethrown.
                    await errorService.RunAndShowErrorsAsync(async () => await UIDispatcher.InvokeOnMainThreadAsync(async () => await OnResetRequested()));
                }
            }
        }

        Task OnEditGraphAsyncFailed(GraphKey? graphKey)
        {
            return Task.CompletedTask;
        }
        #endregion
    }
}
