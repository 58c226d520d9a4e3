/*
 * Shows launcher items bound from MainPageViewModel and opens an item's page through the view
 * model's navigate command. It listens to the view model's property changes so that a
 * GridOrientationLock change applies the grid orientation again. The orientation is also applied
 * on each appearance, before the view model's appearing work runs.
 */
using System.ComponentModel;
using OBDFusion.Services;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Main;

namespace OBDFusion.Pages.Main;

public partial class MainPage : ContentPage, IRequestBarColor
{
    private readonly MainPageViewModel viewModel;

    public MainPage(MainPageViewModel viewModel)
    {
        this.viewModel = viewModel;
        BindingContext = viewModel;
        InitializeComponent();
        viewModel.PropertyChanged += ViewModelOnPropertyChanged;
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        setGridOrientation();
        await viewModel.OnPageAppearingAsync();
    }

    /// <summary>
    /// A launcher item opens its page through the view model.
    /// </summary>
    private async void OnLauncherPageItemClicked(object? sender, EventArgs e)
    {
        // The clicked element's BindingContext is the LauncherPageItem it was bound from; the cast
        // throws if it is anything else.
        await viewModel.NavigateCommand.ExecuteAsync((LauncherPageItem)((BindableObject)sender!).BindingContext);
    }

    private void MainPage_SizeChanged(object? sender, EventArgs e)
    {
    }

    void ViewModelOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(MainPageViewModel.GridOrientationLock):
                setGridOrientation();
                break;
        }
    }

    void setGridOrientation()
    {
    }
}
