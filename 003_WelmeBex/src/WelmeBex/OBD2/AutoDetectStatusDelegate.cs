namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents the delegate that is invoked during the auto detect process to report status during the detection phase.
    /// </summary>
    public delegate void AutoDetectStatusUpdater(string status, bool isDebugMessage);
}
