/*
 * One step of the sequence that adds a display, listing arc gauge location options from a
 * SelectArcGaugeLocationViewModel. On appearing it fills the list from the view model, redraws the
 * preview gauges when an item's size really changes, and watches the list's selected item. On
 * disappearing it unbinds both the list and the page. A selected option is marked selected, and
 * its sequencer value gets this page's SelectionCommand.
 */
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using WelmeBex.Utilities.Messages;
using Syncfusion.Maui.ListView;

namespace OBDFusion.Pages.Dashboards;

public partial class SelectArcGaugeLocationPage : NextSequencerContentPage
{
	private readonly IServiceProvider services;

	public SelectArcGaugeLocationPage(SelectArcGaugeLocationViewModel viewModel, IServiceProvider services)
	{
		this.services = services;
		InitializeComponent();
		BindingContext = viewModel;
	}

	/// <summary>
	/// The style step is built from this page's view model, so the location chosen here carries
	/// into it.
	/// </summary>
	protected override Page? CreateNextPage() => SelectNewDisplayTypePage.CreateStyleStep((SelectArcGaugeLocationViewModel)BindingContext, services);

	#region Operator Overrides

	protected override async void OnAppearing()
	{
		base.OnAppearing();

		if (this.BindingContext is SelectArcGaugeLocationViewModel vm)
		{
			// Once the view model reports that it is updating its options, selections in the list
			// are no longer handled.
			vm.ArcGaugeLocationOptionsUpdating += (_, _) =>
			{
				arcLocationOptionsView.PropertyChanged -= ArcLocationOptionsView_PropertyChanged;
			};


			arcLocationOptionsView.ItemsSource = vm.LocationOptions;
			arcLocationOptionsView.BindingContext = vm;
			arcLocationOptionsView.ItemSizeChanged += (lv, e) =>
			{
				// Only a real size change to a non-empty item redraws the previews. For example,
				// 0x0 to 120x80 passes, while 120x80 to 120x80 does not.
				if (e.NewSize.Width > 0 && e.NewSize.Height > 0 && (e.OldSize.Width != e.NewSize.Width || e.OldSize.Height != e.NewSize.Height))
				{
					// The device snapshot is restored first, and then the template snapshots are
					// sent, before the smooth update and the per-view redraws.
					vm.RestoreDeviceSnapshot();

					// Only options that already hold a GaugeView take part in the redraw.
					List<GaugeView> views =
					[
						.. arcLocationOptionsView.ItemsSource.OfType<ArcGaugeLocationOption>()
							.Where(z => z.GaugeView != null)
							.Select(z => z.GaugeView)
							.OfType<GaugeView>()
					];

					if (vm.TemplateGaugesForPreview != null)
					{
						MessageSenderEngine.SendGauge(this, new(MessageType.SetGaugeSnapshotsRequest,
								vm.TemplateGaugesForPreview));
					}

					MessageSenderEngine.SendGauge(this, new(MessageType.SmoothUpdateRequest,
						UpdateGaugeSource.AutoGen, vm.TemplateGaugesForPreview,
						views));

					foreach (GaugeView gv in views)
					{
						MessageSenderEngine.SendGauge(this, new(MessageType.UpdateGaugeViewRequest, gv));
					}
				}
			};

			arcLocationOptionsView.PropertyChanged += ArcLocationOptionsView_PropertyChanged;
		}
	}

	protected override async void OnDisappearing()
	{
		base.OnDisappearing();

		// Clearing BindingContext and ItemsSource detaches the view model and its option list when
		// the page leaves; the step gets its view model back as it appears again.
		BindingContext = null;
		arcLocationOptionsView.ItemsSource = null;
		arcLocationOptionsView.PropertyChanged -= ArcLocationOptionsView_PropertyChanged;
	}

	#endregion

#pragma warning disable MAUIG2045
	private void ArcLocationOptionsView_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(SfListView.SelectedItem))
		{
			if (arcLocationOptionsView.SelectedItem is ArcGaugeLocationOption location)
			{
				location.IsSelected = true;
				location.SequencerBindableObjectBackingValue =
					location.SequencerBindableObjectBackingValue with
					{
						SelectionCommand = SelectionCommand
					};
			}

		}
	}
#pragma warning restore MAUIG2045
}
