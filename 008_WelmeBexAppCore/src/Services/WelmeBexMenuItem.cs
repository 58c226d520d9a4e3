using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// What an entry of a menu tells of the state it is offered in.
/// </summary>
[Flags]
public enum WelmeBexVisualFlags
{
    AlwaysVisible = 1,
    DataLoggingAvailableVisual = 2,
    /// <summary>
    /// The adapter talks SAE J1850 (PWM or VPW), not through an ELM327.
    /// </summary>
    SAE1850Visual = 4,
    CSVLoggingAvailableVisual = 8,
    CSVLoggingDisabledVisual = 16,
    DataIsLoggingVisual = 32,
    CSVIsLoggingVisual = 64,
}

/// <summary>
/// An entry of a menu: its text, image, state and the command it runs.
/// </summary>
public class WelmeBexMenuItem(string text, ImageSource? image, WelmeBexVisualFlags visual, IAsyncRelayCommand command)
{
    public string Text { get; } = text;

    public ImageSource? Image { get; } = image;

    public WelmeBexVisualFlags Visual { get; } = visual;

    public IAsyncRelayCommand Command { get; } = command;

    /// <summary>
    /// False while CSV logging is disabled for the entry, or a log is being recorded.
    /// </summary>
    public bool IsAvailable => (Visual & (WelmeBexVisualFlags.CSVLoggingDisabledVisual | WelmeBexVisualFlags.DataIsLoggingVisual | WelmeBexVisualFlags.CSVIsLoggingVisual)) == 0;
}
