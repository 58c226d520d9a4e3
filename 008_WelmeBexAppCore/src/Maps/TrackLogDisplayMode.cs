namespace WelmeBex.AppCore.Maps
{
    /// <summary>
    /// How a log's path is drawn on the map: in one colour, or each point in the colour of the
    /// chosen value.
    /// </summary>
    public enum TrackLogDisplayMode
    {
        TrackLog,
        ColorTrackLog
    }
}
