namespace OBDFusion.Pages.Trips;

using WelmeBex.Mvvm.ViewModels.Trips;

/// <summary>
/// Trip summary view.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] // Prevent reflection
public partial class TripSummaryView : ContentView
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TripSummaryView" /> class.
    /// </summary>
    public TripSummaryView()
    {
        this.InitializeComponent();
    }

    public static readonly BindableProperty TripModelProperty =
        BindableProperty.Create(nameof(TripModel), typeof(TripModel), typeof(TripSummaryView), propertyChanged: (bindable, _, newValue) => ((TripSummaryView)bindable).TripModel = (TripModel)newValue);

    /// <summary>
    /// Sets trip model.
    /// </summary>
    public TripModel TripModel
    {
        // The trip model becomes the binding context, so bindings in the summary layout resolve
        // against it.
        set => this.BindingContext = value;
    }

    /// <summary>
    /// OnPropertyChanged.
    /// </summary>
    /// <param name="propertyName">Property name.</param>
    protected override void OnPropertyChanged(string? propertyName = null)
    {
        // Only forwards to the base class; base handling of the property change must still run.
        base.OnPropertyChanged(propertyName);
    }

    /// <summary>
    /// Writes the exception through the log extension and also dumps it with its stack trace as
    /// JSON to the console.
    /// </summary>
    private static void LogError(Exception ex)
    {
        ex.Log();

        new
        {
            ex,
            n = Environment.NewLine,
            st = ex.StackTrace
        }.ToJson().ToConsole();
    }
}
