using Microsoft.Maui.Platform;
using OBDFusion.Pages.Common;
using OBDFusion.Services;
using WelmeBex.Maui;
using WelmeBex.Mvvm.ViewModels.Trips;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Pages.Trips;

public partial class TripCollectionPage : LifecycleContentPage
{
	public TripCollectionPage() : base()
	{
		InitializeComponent();
		
		// The name pushed for this scope is released when the block ends.
		using (AppServices.PushName("TripCollectionPage.xaml Constructor"))
		{

        FilterView = new TripFilterView { IsVisible = false };

		BindingContext = MauiProgram.ViewModels[nameof(TripCollectionViewModel)];

        // The menu item follows the add command's availability each time the busy state changes.
        IsBusyChanged += (obj, ev) => menuItem.IsEnabled = AddNewCommand.CanExecute(null);
    }

    }
}
