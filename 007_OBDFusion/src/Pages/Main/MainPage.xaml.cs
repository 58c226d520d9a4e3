using System.ComponentModel;
using OBDFusion.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Main;

namespace OBDFusion.Pages.Main;

public partial class MainPage : ContentPage, IRequestBarColor
{
    public MainPage(MainPageViewModel viewModel)
    {
    }

    protected override void OnAppearing()
    {
    }

    private void MainPage_SizeChanged(object? sender, EventArgs e)
    {
    }

    /// <summary>
    /// Only GridOrientationLock changes are handled; all other properties are ignored.
    /// </summary>
    void ViewModelOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(MainPageViewModel.GridOrientationLock):
                setGridOrientation();
                break;
        }
    }

    /// <summary>
    /// Applies the grid layout required by the current orientation lock.
    /// </summary>
    void setGridOrientation()
    {
    }
}
