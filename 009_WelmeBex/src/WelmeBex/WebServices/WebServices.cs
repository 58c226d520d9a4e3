namespace WelmeBex.WebServices;

/// <summary>
/// The web services the app reaches.
/// </summary>
public static class WebServices
{
    /// <summary>
    /// The address of the web service that gives access to a USB device's files, on this machine.
    /// </summary>
    public static string DefaultAddress { get; set; } = "http://localhost:8080/";
}
