using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Graphing;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.Resx;

namespace WelmeBex.Mvvm.ViewModels.Logs.Graphing;

public partial class EditGraphViewModel : ObservableViewModel
{
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly IDialogService dialogService;
    private readonly ILoggableItemSupportService loggableItemSupportService;
    private readonly IErrorService errorService;
    private readonly ChangeTracker changeTracker;
    private GraphConfiguration graphConfiguration;
    private int graphNumber;
    private readonly ObservableRangeCollection<GraphItemViewModel> graphItems;
    /// <summary>
    /// Defaults to three; the add command is disabled once GraphItems reaches this count.
    /// </summary>
    private int maximumNumberOfGraphItems = 3;

    public EditGraphViewModel(IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
    {
        EntityName = Strings.Logs_Graphing_EditGraphEntityName;
        this.unitSystemProvider = unitSystemProvider;
        this.dialogService = dialogService;
        this.loggableItemSupportService = loggableItemSupportService;
        this.errorService = errorService;
        graphConfiguration = new GraphConfiguration();
        graphItems = [];
        // The rows are the graph edited: each change of them is written to its graph, and the
        // switches show which items are on it.
        graphItems.CollectionChanged += (_, _) =>
        {
            graphConfiguration.Graphs[graphNumber] = graphConfiguration.Graphs[graphNumber] with { GraphItems = graphItems.Select(row => row.GraphItem).ToArray() };
            foreach (var item in AvailableGraphItems)
                item.Selected = graphItems.Any(row => row.PidName == item.PidName);
        };
    }

    private string EntityName { get; }
    public bool ChangesMade { get; }
    public ObservableRangeCollection<GraphItemViewModel> GraphItems => graphItems;
    public bool IsNotEmpty => graphItems.IsNotEmpty;
    public int MaximumNumberOfGraphItems { set => maximumNumberOfGraphItems = value; }

    /// <summary>
    /// Every item of the configuration, once a PID; Selected when it is on the graph edited.
    /// </summary>
    public List<GraphItemViewModel> AvailableGraphItems { get; } = [];

    /// <summary>
    /// Edits the graph of that number of the configuration.
    /// </summary>
    public void SetGraphConfiguration(GraphConfiguration configuration, int graphNumber)
    {
        graphConfiguration = configuration;
        this.graphNumber = graphNumber;
        var unitSystem = unitSystemProvider.UnitSystem;
        var onGraph = configuration.Graphs[graphNumber].GraphItems;
        AvailableGraphItems.Clear();
        foreach (var item in configuration.GraphItems.DistinctBy(item => item.PidName))
        {
            var graphItemViewModel = GraphItemViewModel.Create(item, unitSystem, graphNumber);
            graphItemViewModel.Selected = onGraph.Any(onGraphItem => onGraphItem.PidName == item.PidName);
            AvailableGraphItems.Add(graphItemViewModel);
        }
        graphItems.ReplaceRange(AvailableGraphItems.Where(item => item.Selected));
    }

    /// <summary>
    /// Puts the item on the graph edited, or takes it off.
    /// </summary>
    [RelayCommand]
    private void SelectGraphItem(GraphItemViewModel graphItemViewModel)
    {
        if (graphItemViewModel.Selected)
            graphItems.Remove(graphItems.First(row => row.PidName == graphItemViewModel.PidName));
        else
            graphItems.Add(graphItemViewModel);
    }

    /// <summary>
    /// Gets whether or not new <see cref="GraphItemViewModel">GraphItems</see> can be added.
    /// </summary>
    private bool CanAddGraphItems => graphItems.Count < maximumNumberOfGraphItems;

    /// <summary>
    /// CanExecute is evaluated by the generated command; this class does not itself ask it to
    /// re-query after the list changes.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanAddGraphItems))]
    private async Task AddAsync()
    {
        if (IsNotBusy)
        {
            // The new row is the PID picked for it; cancelling the selector adds none, so a graph
            // emptied in the editor gets its rows back this way.
            await SelectPidAsync(null);
        }
    }

    [RelayCommand]
    private async Task DeleteAsync(GraphItemViewModel? graphItemViewModel)
    {
        if (IsNotBusy)
        {
            IsBusy = true;
            if (graphItemViewModel is not null)
            {
                // The dialog defaults to No, so dismissing it keeps the item.
                bool deleteItem = await dialogService.DisplayYesNoAlert(Strings.Logs_Graphing_EditGraphDeleteGraphItemTitle, string.Format(Strings.Logs_Graphing_EditGraphDeleteGraphItemMessage, graphItemViewModel.DisplayName));
                if (deleteItem)
                {
                    await errorService.HandleIfErrorExistsAsync(EntityName);
                    graphItems.Remove(graphItemViewModel);
                }
                await errorService.HandleIfErrorExistsAsync(EntityName);
            }
            IsBusy = false;
        }
    }

    [RelayCommand]
    private async Task SelectPidAsync(GraphItemViewModel? graphItemViewModel)
    {
        if (IsNotBusy)
        {
            IsBusy = true;
            var pid = (await dialogService.DisplayLoggableItemSelector(true, LoggableItemSelectionOptions.Default, _ => false)) is { ShouldApplyChanges: true, SelectedItem: { } item } ? item.PID : null;
            // Nothing changes unless a PID is picked and its loggable item is a GraphItem;
            // cancelling leaves the row as it was.
            if (pid is OBD2.Parameters.PID chosenPid && new GraphItem(chosenPid, RGraphColor.Red) is GraphItem graphItem)
            {
                // The item keeps its own graph number, not the one currently set on this view
                // model; with no row given, the item is a new row of the graph edited.
                var row = GraphItemViewModel.Create(graphItem, unitSystemProvider.UnitSystem, graphItemViewModel?.GraphNumber ?? graphNumber);
                if (graphItemViewModel is null)
                    graphItems.Add(row);
                else
                    graphItems[graphItems.IndexOf(graphItemViewModel)] = row;
                await errorService.HandleIfErrorExistsAsync(EntityName);
            }
            IsBusy = false;
        }
    }
}
