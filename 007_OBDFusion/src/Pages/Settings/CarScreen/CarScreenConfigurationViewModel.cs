/*
 * Wraps one screen's configuration. The Name and Image setters write straight to it, and
 * ImageSource reads back what the configuration derives.
 */
using WelmeBex.AppCore.CarScreen;
using WelmeBex.Mvvm.Core.ViewModels;

namespace OBDFusion.Pages.Settings.CarScreen;

/// <summary>
/// One screen of the car screen: its name and image, written to its configuration.
/// </summary>
public class CarScreenConfigurationViewModel : ObservableViewModel
{
    private readonly CarScreenLoggableItemConfiguration configuration;

    public CarScreenConfigurationViewModel(CarScreenLoggableItemConfiguration configuration) => this.configuration = configuration;

    public string Name
    {
        set => configuration.Name = value;
    }

    /// <summary>
    /// Every value of the image enum is offered as a choice.
    /// </summary>
    public CarScreenImage[] Images => Enum.GetValues<CarScreenImage>();

    public CarScreenImage Image
    {
        set
        {
            configuration.Image = value;
            // Only ImageSource is announced, since it follows from the new image; Image itself
            // raises no change.
            OnPropertyChanged(nameof(ImageSource));
        }
    }

    public string ImageSource => configuration.ImageSource;
}
