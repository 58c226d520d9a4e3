namespace WelmeBex.Utilities
{
    /// <summary>
    /// What a map gauge shows.
    /// </summary>
    public enum MapDisplayMode
    {
        MapVacuumInchesMercury,
    }
}
