/*
 * Holds two HTML fragments as static properties, each built on every access by joining string
 * literals with +. They hold only h3 and p elements, with no html, head or body, so they fit
 * inside a page rather than standing as one.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The app's documents shown as HTML: its terms of use and its privacy policy.
/// </summary>
public static class Html
{
    /// <summary>
    /// The literals join with nothing between them, so a piece that breaks mid-sentence must end in
    /// a space, as "parked " does before "or".
    /// </summary>
    public static string TermsAndConditions =>
        "<h3>Terms of Use</h3>" +
        "<p>This app reads data from your vehicle through an OBD-II adapter. Use it only while the vehicle is parked " +
        "or let a passenger operate it; never operate it while driving.</p>" +
        "<p>Clearing trouble codes and changing settings of the vehicle's modules can change how the vehicle behaves. " +
        "You are responsible for the changes you make.</p>" +
        "<p>The app and its data are provided as they are, without warranty of any kind. The makers of the app are not " +
        "liable for damage to the vehicle, the adapter or any other property arising from its use.</p>";

    public static string PrivacyPolicy =>
        "<h3>Privacy Policy</h3>" +
        "<p>The data the app reads from your vehicle, your vehicles' profiles, logs and settings are kept on this device. " +
        "They leave it only when you export or share them, sync them to a cloud account you sign in to, or send them to " +
        "support.</p>" +
        "<p>Purchases are handled by the app store; the app keeps no payment details.</p>";
}
