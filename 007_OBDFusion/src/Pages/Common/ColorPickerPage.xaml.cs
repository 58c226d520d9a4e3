/*
 * Links a hue selector and a saturation-brightness selector to a ColorPickerViewModel. A hue
 * change, from the view model's ColorChanged event or from the hue selector, updates the
 * saturation-brightness selector's hue color. The color picked there is written back to the view
 * model's Color. The constructor subscribes on the view model it receives, while every other
 * method reaches the view model through BindingContext.
 */
using OBDFusion.Views;
using WelmeBex.Mvvm.ViewModels.Color;
using System.Diagnostics.CodeAnalysis;

namespace OBDFusion.Pages.Common;

public partial class ColorPickerPage : ContentPage
{
    #region Constructor

    public ColorPickerPage(ColorPickerViewModel viewModel, WelmeBex.AppCore.Services.INavigationService navigationService, WelmeBex.AppCore.Services.IErrorService errorService)
    {
        InitializeComponent();

        _ = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        _ = navigationService ?? throw new ArgumentNullException(nameof(navigationService));

        // The handler is attached to the instance passed in, but UnsubscribeEvents removes it
        // through BindingContext, so the two must be the same object for the removal to work.
        viewModel!.ColorChanged += ViewModel_ColorChanged;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Copies only the hue of the given color into ColorHue, and does nothing when BindingContext
    /// is not a ColorPickerViewModel.
    /// </summary>
    private void setColor(Microsoft.Maui.Graphics.Color color)
    {
        if (BindingContext is ColorPickerViewModel vm)
            vm.ColorHue = color.GetHue();
    }

    /// <summary>
    /// Detaches all three handlers, and fails if BindingContext is not a ColorPickerViewModel.
    /// </summary>
    private void UnsubscribeEvents()
    {
        ((ColorPickerViewModel)BindingContext).ColorChanged -= ViewModel_ColorChanged;
        hueSelector.HueChanged -= HueSelector_HueChanged;
        satBrightnessSelector.SelectedColorChanged -= SatBrightnessSelector_SelectedColorChanged;
    }

    #endregion

    #region Events

    private void ViewModel_ColorChanged(object sender, EventArgs e)
    {
        // The view model's Hue goes in with the other three arguments fixed at 1, the same value
        // HueSelector_HueChanged builds from the hue selector.
        HSBColor value = HSBColor.FromRgba(((ColorPickerViewModel)sender).Hue, 1, 1, 1);
        satBrightnessSelector.HueSelectedColor = value;
    }

    private void HueSelector_HueChanged(object? sender, EventArgs e)
    {
        satBrightnessSelector.HueSelectedColor = HSBColor.FromRgba(hueSelector.SelectedHue, 1, 1, 1);
    }

    private void SatBrightnessSelector_SelectedColorChanged(object sender, EventArgs e)
    {
        ((ColorPickerViewModel)BindingContext).Color = satBrightnessSelector.Color;
    }

    #endregion
}
