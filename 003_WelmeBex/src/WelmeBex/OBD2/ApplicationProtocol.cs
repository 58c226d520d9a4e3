namespace WelmeBex.OBD2
{
    /// <summary>
    /// Zero selects the classic request set, so an unset value means J1979Classic.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum ApplicationProtocol
    {
        J1979Classic = 0,
        OBDonUDS = 1,
        // The transport the vehicle answered on, as ScanToolStatus.ApplicationProtocol tells it.
        J1850VPW = 2,
        J1850PWM = 3,
        ISO9141 = 4,
        ISO14230KWP = 5,
        ISO15765 = 6,
        Unknown = 7
    }
}
