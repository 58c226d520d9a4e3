namespace WelmeBex.Resources
{
    /// <summary>
    /// English texts of the OBD-II library's messages.
    /// </summary>
    public static class OBD2Localization
    {
        public static string PleaseVerifyThatTheSpecifiedDeviceIsAvailableOnTheExpectedPort => "Please verify that the specified device is available on the expected port.";
    }
}
