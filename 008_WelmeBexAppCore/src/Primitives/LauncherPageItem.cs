using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Launcher tile with two image sizes, a target type to open and a numeric Id.
/// </summary>
public class LauncherPageItem : ObservableViewModel
{
    private readonly string mTitle;
    private readonly string mImageSource80;
    private readonly string mImageSource32;
    private readonly Type mTargetType;
    private readonly int mId;
    private bool isSelected;

    public required string Title
    {
        get => mTitle;
        init
        {
            SetProperty(ref mTitle, value);
        }
    }

    public required string ImageSource80
    {
        get => mImageSource80;
        init
        {
            SetProperty(ref mImageSource80, value);
        }
    }

    public required string ImageSource32
    {
        get => mImageSource32;
        init
        {
            SetProperty(ref mImageSource32, value);
        }
    }

    /// <summary>
    /// Type of the page or view model opened when the tile is chosen.
    /// </summary>
    public required Type TargetType
    {
        get => mTargetType;
        init
        {
            SetProperty(ref mTargetType, value);
        }
    }

    public required int Id
    {
        get => mId;
        init
        {
            SetProperty(ref mId, value);
        }
    }

    /// <summary>
    /// Where the tile may be shown; FirstPage is the first item shown on the launcher.
    /// </summary>
    public PageAvailability Availability { get; init; }

    /// <summary>
    /// Whether the tile is shown on the launcher.
    /// </summary>
    public bool IsEnabled => Availability == PageAvailability.Launcher;

    /// <summary>
    /// The tile's place on the launcher, lowest first; tiles of the same place keep their order.
    /// </summary>
    public int PreferredDisplayOrder { get; init; }

    /// <summary>
    /// Write-only; selection changes raise property notifications for the bound tile.
    /// </summary>
    public bool IsSelected
    {
        set
        {
            SetProperty(ref isSelected, value);
        }
    }
}
