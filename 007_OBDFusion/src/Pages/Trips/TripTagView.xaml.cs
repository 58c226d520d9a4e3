/*
 * Shows one trip tag as a label over a colored border. The constructor starts with an empty name
 * on white, and each Tag assignment goes through the same SetTag helper to update text and color.
 */
namespace OBDFusion.Pages.Trips;

using WelmeBex.Utilities.TripManagement;

#pragma warning disable CS8618
#pragma warning disable SA1313
#pragma warning disable S1144

[XamlCompilation(XamlCompilationOptions.Compile)] // prevents reflection
public partial class TripTagView : ContentView
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TripTagView" /> class.
    /// </summary>
    public TripTagView()
    {
        this.InitializeComponent();
        // Gives the label and border defined values before any tag is assigned.
        this.SetTag(string.Empty, Colors.White);
    }

    /// <summary>
    /// Sets the tag shown.
    /// </summary>
    public TripTag Tag
    {
        // The value is dereferenced with no null check, so assigning null throws.
        set => this.SetTag(value.Name, value.Color.GetColor());
    }

    private static void OnTagChanged(BindableObject bindable, object oldValue, object newValue)
    {
    }

    private void SetTag(string name, Color color)
    {
        this.tagLabel.Text = name;
        // Both BackgroundColor and Background get the same color, so the two settings never
        // disagree.
        border.BackgroundColor = color;
        border.Background = new SolidColorBrush(color);
    }
}

#pragma warning restore SA1313

#pragma warning restore CS8618
#pragma warning restore S1144
