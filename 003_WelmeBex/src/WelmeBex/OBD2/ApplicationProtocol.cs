namespace WelmeBex.OBD2
{
    /// <summary>
    /// Zero selects the classic request set, so an unset value means J1979Classic.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum ApplicationProtocol
    {
        J1979Classic = 0,
        OBDonUDS = 1
    }
}
