using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using WelmeBex.Utilities.Settings.Dashboards;

namespace OBDFusion.Pages.Dashboards;

public partial class DashboardPage : Pages.Common.LifecycleContentPage, Services.IRequestBarColor,
	Services.IRequestStatusBarColor,
	WelmeBex.AppCore.Interfaces.IToolbarManager
{
	/// <summary>
	/// The toolbar items added through IToolbarManager, by key.
	/// </summary>
	private readonly Dictionary<string, KeyedToolbarItem> _addedToolbarItems = [];

	private readonly DashboardViewModel viewModel;

	public DashboardPage(DashboardViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
		BindingContext = this.viewModel = viewModel;
		viewModel.RegisterToolbarManager(this);
		viewModel.PropertyChanged += (_, e) =>
		{
			if (e.PropertyName == nameof(DashboardViewModel.ActiveDashboardLayout))
				Dispatcher.Dispatch(ShowGauges);
		};
	}

	/// <summary>
	/// One gauge of the page shown, with the value it shows now.
	/// </summary>
	private sealed record GaugeRow(DashboardItem Item)
	{
		public override string ToString() => $"{Item.LoggableItem.Title}: {(Item.View as WelmeBex.Dashboards.Gauges.GaugeView)?.CurrentValue:0.##} {Item.LoggableItem.Units}";
	}

	private void ShowGauges()
	{
		// The combined page, and the page per VIN that shows it, hold the replicated pages side by
		// side, a column each.
		var combined = viewModel.ActiveDashboardLayout switch
		{
			WelmeBex.Dashboards.DashboardPage page => page,
			PersonalizedDashboardPageByVin page => page.CombinedPage,
			_ => null
		};
		IEnumerable<SingleDashboardPage> pages = combined?.ReplicatedPages ?? (viewModel.ActiveDashboardLayout?.Dashboard is { } dashboard ? [dashboard] : []);
		var grid = new Grid();
		foreach (var page in pages)
		{
			if (page.Layout is View view)
			{
				if (view.Parent is Layout parent)
					parent.Remove(view);
				else if (view.Parent is ContentView content)
					content.Content = null;
				grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
				grid.Add(view, grid.ColumnDefinitions.Count - 1);
			}
		}
		gaugeView.Content = grid;
		gaugeList.ItemsSource = pages.SelectMany(page => page.DashboardItems).Select(item => new GaugeRow(item)).ToList();
	}

	/// <summary>
	/// A gauge picked from the list is held down, as on its view.
	/// </summary>
	private void OnGaugeSelected(object? sender, SelectionChangedEventArgs e)
	{
		if (e.CurrentSelection.FirstOrDefault() is GaugeRow row)
		{
			gaugeList.SelectedItem = null;
			viewModel.OnLongClick(row.Item.View);
		}
	}

	/// <summary>
	/// The vehicle's next dashboard is shown, the first after the last (a platform pages to it by a swipe).
	/// </summary>
	private void OnNextDashboard(object? sender, EventArgs e) =>
		viewModel.ShowDashboardAt((viewModel.DashboardLayouts.IndexOf(viewModel.ActiveDashboardLayout!) + 1) % viewModel.DashboardLayouts.Count);

	#region Operator Overides

	protected override void OnAppearing()
	{
		// A layout pass is forced when the gauge view has no requested size or nothing has been
		// drawn yet.
		if ((gaugeView.HeightRequest == 0 && gaugeView.WidthRequest == 0) || gaugeView.Content == null)
		{
			((IView)gaugeView).InvalidateMeasure();
		}

		base.OnAppearing();
		ShowGauges();
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();
	}

	#endregion


	#region IToolbarManager

	/// <summary>
	/// Carries a key so that items added through IToolbarManager can be found again in
	/// ToolbarItems.
	/// </summary>
	private class KeyedToolbarItem : ToolbarItem
	{
		internal string Key { get; init; } = string.Empty;
	}

	public void AddToolbarItem(string text, ICommand command, string key)
	{
		// Adding a key that is already present is ignored; the first text and command for that key
		// are kept.
		if (!_addedToolbarItems.ContainsKey(key))
		{
			var item = new KeyedToolbarItem { Text = text, Command = command, Key = key};
			ToolbarItems.Add(item);
			_addedToolbarItems.Add(key, item);
		}
	}

	public Task DefaultToolbar()
	{
		RemoveToolbarItem("done");
		AddToolbarItem("Edit", viewModel.manageDashboardsCommand, "edit");
		return Task.CompletedTask;
	}

	public Task EditToolbar()
	{
		RemoveToolbarItem("edit");
		AddToolbarItem("Done", viewModel.manageDashboardsCommand, "done");
		return Task.CompletedTask;
	}

	public void RemoveToolbarItem(string key)
	{
		if (_addedToolbarItems.TryGetValue(key, out KeyedToolbarItem? value))
		{
			ToolbarItem? item = null;
			// ToolbarItems is searched by key rather than by removing the stored item directly;
			// the dictionary entry is dropped even when no matching item is found.
			foreach (ToolbarItem? i in ToolbarItems)
			{
				if ((i as KeyedToolbarItem)?.Key == key)
				{
					item = i;
					break;
				}
			}

			if (item != null)
			{
				ToolbarItems.Remove(item);
			}

			_addedToolbarItems.Remove(key);
		}
	}

	#endregion
}
