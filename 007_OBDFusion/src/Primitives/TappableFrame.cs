using System.Windows.Input;

namespace OBDFusion.Primitives;

/// <summary>
/// A frame that runs its Clicked command with ClickCommandParameter when it is tapped.
/// </summary>
public class TappableFrame : Frame
{
    public TappableFrame()
    {
        var tap = new TapGestureRecognizer();
        tap.Tapped += OnTapped;
        GestureRecognizers.Add(tap);
    }

    /// <summary>
    /// Whether a tap dims the frame for a moment.
    /// </summary>
    public bool ShowTapEffect { get; set; }

    public ICommand? Clicked { get; set; }

    public object? ClickCommandParameter { get; set; }

    /// <summary>
    /// A transparent frame shows no background of its own.
    /// </summary>
    public bool IsTransparent
    {
        set => BackgroundColor = value ? Colors.Transparent : null;
    }

    private async void OnTapped(object? sender, TappedEventArgs e)
    {
        if (Clicked?.CanExecute(ClickCommandParameter) == true)
            Clicked.Execute(ClickCommandParameter);
        if (ShowTapEffect)
        {
            await this.FadeTo(0.5, 100);
            await this.FadeTo(1, 100);
        }
    }
}
