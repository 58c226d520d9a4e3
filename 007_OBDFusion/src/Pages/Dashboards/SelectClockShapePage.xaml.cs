/*
 * Step of the add-display sequence that lists gauge shape options from a SelectClockShapeViewModel
 * and hands that view model to the style step. While the page shows, the list is bound to the view
 * model's shapes. A newly selected shape is marked selected, and its sequencer value gets this
 * page's SelectionCommand. On disappearing, the page and list are unbound.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using WelmeBex.Utilities.Messages;
using Syncfusion.Maui.ListView;

namespace OBDFusion.Pages.Dashboards;

public partial class SelectClockShapePage : NextSequencerContentPage
{
	private readonly IServiceProvider services;

	public SelectClockShapePage(SelectClockShapeViewModel viewModel, IServiceProvider services)
	{
		this.services = services;
		InitializeComponent();
		BindingContext = viewModel;
	}

	protected override Page? CreateNextPage() => SelectNewDisplayTypePage.CreateStyleStep((SelectClockShapeViewModel)BindingContext, services);

	#region Protected Internal Methods

	protected override async void OnAppearing()
	{
		base.OnAppearing();

		if (BindingContext is SelectClockShapeViewModel vm)
		{
			vm.ArcGaugeShapeOptionsUpdating += (s, e) =>
			{
				// Before the options change, the shape selected so far is unmarked and selection
				// handling is detached.
				if (s is SelectClockShapeViewModel vm)
				{
					vm.SelectedArcGaugeShapeOption.IsSelected = false;
				}
				arcShapeOptionsView.PropertyChanged -= ArcShapeOptionsView_PropertyChanged;
			};
			
			arcShapeOptionsView.ItemsSource = vm.AvailableArcGaugeShapeOptions;
			arcShapeOptionsView.BindingContext = vm;
			arcShapeOptionsView.PropertyChanged += ArcShapeOptionsView_PropertyChanged;
		}
	}

	protected override async void OnDisappearing()
	{
		base.OnDisappearing();

		BindingContext = null;
		arcShapeOptionsView.ItemsSource = null;
		arcShapeOptionsView.PropertyChanged -= ArcShapeOptionsView_PropertyChanged;
	}

	#endregion

#pragma warning disable MAUIG2045
	private void ArcShapeOptionsView_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(SfListView.SelectedItem))
		{
			if (sender is SfListView lv)
			{
				// A cleared selection, or an item that is not an ArcGaugeShapeOption, is ignored.
				if (lv.SelectedItem is ArcGaugeShapeOption newOpt)
				{
					newOpt.IsSelected = true;
					newOpt.SequencerBindableObjectBackingValue =
						newOpt.SequencerBindableObjectBackingValue with
						{
							SelectionCommand = SelectionCommand
						};
				}
			}
		}
	}
}
#pragma warning restore MAUIG2045
