/*
 * Last step of the add-display sequence, listing gauge style rows from a
 * SelectNewDisplayStyleViewModel. On appearing it binds the list, redraws row previews when an
 * item's size changes, and sends a smooth update of the template previews. If a row is already
 * selected, it also reads the recommended gauge maximum and re-marks that row about a second
 * later. Picking a row records it on the view model and sends an auto-gen request. Moving on
 * applies the new item, saves it, and ends the sequence.
 */
using WelmeBex.Mvvm.Core.Sequencer;
using WelmeBex.Utilities;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using WelmeBex.Utilities.Messages;
using CommunityToolkit.Mvvm.Input;
using OBDFusion.Pages.Common;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.AppCore.Services;
using Syncfusion.Maui.ListView;

namespace OBDFusion.Pages.Dashboards;

public partial class SelectNewDisplayStylePage : NextSequencerContentPage
{
	public SelectNewDisplayStylePage(SelectNewDisplayStyleViewModel viewModel)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}

	/// <summary>
	/// The last step: the display is added to the page and saved, and the steps end.
	/// </summary>
	protected override Page? CreateNextPage()
	{
		(BindingContext as SelectNewDisplayStyleViewModel)?.ApplyNewDashboardItemAndSave();
		return null;
	}

	protected override async void OnAppearing()
	{
		base.OnAppearing();

		if (BindingContext is SelectNewDisplayStyleViewModel vm)
		{
			vm.StyleOptionsUpdating += (_, _) =>
			{
				styleOptionView.PropertyChanged -= StyleOptionView_PropertyChanged;
			};

			if (vm.GaugeStyles != null)
			{
				// The list source is the view model's reset and sorted set of style rows built
				// from GaugeStyles.
				styleOptionView.ItemsSource = vm.ResetAndSortRowGroupWithSelectedGaugeLayoutsAsync(vm.GaugeStyles);
				styleOptionView.BindingContext = vm;
				styleOptionView.ItemSizeChanged += (lv, e) =>
				{
					if (e.NewSize.Width > 0 && e.NewSize.Height > 0 && (e.OldSize.Width != e.NewSize.Width
						|| e.OldSize.Height != e.NewSize.Height))
					{
						// The null fallback lets the loop run zero times when the list source has
						// been cleared.
						foreach (object? item in styleOptionView.ItemsSource ?? Array.Empty<object>())
						{
							if (item is DashboardGaugeStyleRow maxRow)
							{
								MessageSenderEngine.SendGauge(
									lv,
									new GaugeMessage(MessageType.UpdateGaugeViewRequest, maxRow.GaugeView));
							}
						}
					}
				};

				styleOptionView.PropertyChanged += StyleOptionView_PropertyChanged;

				// There are two 500 ms waits, one on a pool thread and one on the main thread, so
				// the selected row is re-marked about one second after the page appears.
				Task? t = Task.Factory.StartNew(async () =>
				{
					await Task.Delay(500);

					MainThread.BeginInvokeOnMainThread(async () =>
					{
						await Task.Delay(500);

						if (vm.SelectedGaugeLayoutRow != null)
						{
							vm.MaxRecommendedGaugesAsync = await vm.ReadMaxRecommendedGaugesAsync();
							vm.SelectedGaugeLayoutRow.IsSelected = true;
						}
					});
				});
			}
			else
			{
				// Without styles the list stays unbound, but selections are still handled.
				styleOptionView.PropertyChanged += StyleOptionView_PropertyChanged;
			}

			// The preview update is sent in both cases, with empty collections standing in for
			// null previews.
			MessageSenderEngine.SendGauge(this, new(MessageType.SmoothUpdateRequest, UpdateGaugeSource.AutoGen, vm.TemplateGaugesForPreview ?? [], vm.TemplateGaugeViewsForPreview ?? []));
		}
	}

	protected override async void OnDisappearing()
	{
		base.OnDisappearing();

		BindingContext = null;
		styleOptionView.ItemsSource = null;
		styleOptionView.PropertyChanged -= StyleOptionView_PropertyChanged;

	}

#pragma warning disable MAUIG2045
	private void StyleOptionView_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(SfListView.SelectedItem))
		{
			if (BindingContext is SelectNewDisplayStyleViewModel vm)
			{
				if (sender is SfListView lv)
				{
					if (lv.SelectedItem is DashboardGaugeStyleRow newRow)
					{
						// The earlier row is kept before replacing it. If it has a view, a get
						// auto-gen request goes to that view. Otherwise, as on a first pick, a set
						// auto-gen request goes to the new row's view.
						var selectedGaugeLayout = vm.SelectedGaugeLayoutRow;
						vm.SelectedGaugeLayoutRow = newRow;

						if (selectedGaugeLayout?.GaugeView != null)
						{
							MessageSenderEngine.SendGauge(this, new(MessageType.GetItemAutoGenRequest, selectedGaugeLayout.GaugeView));
						}
						else if (newRow.GaugeView != null)
						{
							MessageSenderEngine.SendGauge(this, new(MessageType.SetItemAutoGenRequest, newRow.GaugeView));
						}

						newRow.SequencerBindableObjectBackingValue =
							newRow.SequencerBindableObjectBackingValue with
							{
								SelectionCommand = SelectionCommand
							};
					}
				}
			}
		}
	}
#pragma warning restore MAUIG2045
}
