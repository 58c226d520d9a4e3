using WelmeBex.AppCore.Maps;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// How trips and maps are shown.
/// </summary>
public partial class Preferences
{
    /// <summary>
    /// The currency trip costs are shown in.
    /// </summary>
    public string CurrencySymbol
    {
        get => Get(nameof(CurrencySymbol), "$");
        set => Set(nameof(CurrencySymbol), value);
    }

    /// <summary>
    /// The index of the trip last shown in the trip list; -1 for none.
    /// </summary>
    public int LastTrip => Get(nameof(LastTrip), -1);

    public void ClearLastTrip() => Set(nameof(LastTrip), -1);

    public MapDisplayMode MapDisplayMode
    {
        get => (MapDisplayMode)Get(nameof(MapDisplayMode), (int)MapDisplayMode.Street);
        set => Set(nameof(MapDisplayMode), (int)value);
    }

    public bool ShowTrafficByDefault
    {
        get => Get(nameof(ShowTrafficByDefault), false);
        set => Set(nameof(ShowTrafficByDefault), value);
    }

    /// <summary>
    /// The map plays back a log instead of showing the user's position.
    /// </summary>
    public bool UsePlayback
    {
        get => Get(nameof(UsePlayback), false);
        set => Set(nameof(UsePlayback), value);
    }

    /// <summary>
    /// A <see cref="TrackLogDisplayMode"/>: how a log's path is drawn.
    /// </summary>
    public int DefaultTracklogDisplayMode
    {
        get => Get(nameof(DefaultTracklogDisplayMode), (int)TrackLogDisplayMode.ColorTrackLog);
        set => Set(nameof(DefaultTracklogDisplayMode), value);
    }
}
