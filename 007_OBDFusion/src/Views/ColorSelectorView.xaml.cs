/*
 * Code-behind for a color selector view whose two static handlers push either a typed hex string
 * or a chosen Color onto a ColorSelectorViewModel.
 */
using WelmeBex.Mvvm.ViewModels.Color;
using Color = WelmeBex.Core.Graphics.Color;

namespace OBDFusion.Views;

/// <summary>
/// The ColorSelectorView XAML code behind.
/// </summary>
public partial class ColorSelectorView : ContentView
{
    public ColorSelectorView()
    {
        InitializeComponent();
    }

    private static void ColorComboBox_SelectionChanged(ColorSelectorViewModel viewModel, string text)
    {
        // The type pattern also fails on null, so a missing view model leaves nothing changed.
        if (viewModel is ColorSelectorViewModel colorSelectorViewModel)
        {
            colorSelectorViewModel.ColorHex = text;
        }
    }

    private static void ColorPicker_SelectedColorChanged(ColorSelectorViewModel viewModel, Color color)
    {
        if (viewModel is ColorSelectorViewModel colorSelectorViewModel)
        {
            colorSelectorViewModel.Color = color;
        }
    }
}
