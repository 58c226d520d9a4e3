/*
 * Holds the extras screens' texts as static properties of the partial AppResources class. Several
 * are format strings whose braces must be filled by string.Format or the like. A few are single
 * words or fragments that read right only when joined with numbers or names.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The app's texts for the extras (add-ons) for sale.
/// </summary>
public static partial class AppResources
{
    public static string ExtrasTitle => "Extras";

    public static string QuestionText => "Question";

    public static string ExtrasRestorePurchasedMessage => "Restore the extras purchased before on this account?";

    /// <summary>
    /// N0 formats a number with group separators and no decimals in the current culture; for
    /// example, 12345 gives "12,345" in an English culture.
    /// </summary>
    public static string CountFormat => "{0:N0}";

    public static string NumberSeperatorText => "{0} {1}";

    /// <summary>
    /// Only the single form holds its count; ExtrasAvailableText holds none. For example,
    /// NumberSeperatorText filled with 3 and ExtrasAvailableText gives "3 extras available".
    /// </summary>
    public static string ExtraAvailableText => "1 extra available";

    public static string ExtrasAvailableText => "extras available";

    public static string LoadingLabel => "Loading...";

    public static string Download => "Download";

    public static string DownloadNotPurchasedMessage => "This extra must be purchased before it can be downloaded.";

    public static string PurchaseButton => "Purchase";

    public static string CancelText => "Cancel";

    public static string CancelDownloadText => "Cancel Download";

    public static string CancelDownloadMessage => "Cancel the download of this extra?";

    public static string RequiredInternetConnectionNotAvailableMessage => "An internet connection is required to download extras.";

    public static string ExtrasCategoryNoProductsMessage => "The extra asked for was not found. {0}: it may no longer be for sale.";

    public static string DetailsText => "Details";

    public static string ExtrasDownloadFailedMessage => "The download of the extra failed.";

    /// <summary>
    /// Joins its two parts with nothing between them, so any space or break must be in the parts
    /// themselves.
    /// </summary>
    public static string ProductDetailInformationMessage => "{0}{1}";

    public static string ProductDetailSupportedVehiclesText => "Not for {0}.";

    public static string Trucks => "trucks";

    public static string IncompatibleWithTrucksKeyword => "truck";

    public static string ExtrasDownloadingMessage => "Downloading {0}";

    public static string ExtrasDownloadPausedMessage => "Paused at {0}";

    public static string DownloadFailedMessage => "Download failed";

    public static string ExtrasDownloadCompleteMessage => "Downloaded";

    public static string BodyCodeClearWarning => "The trouble codes of these modules will be cleared:{0}";

    /// <summary>
    /// Has four placeholders. {1} and {2} stand side by side between the two sentences with nothing
    /// else between them, and {3} names what the user taps.
    /// </summary>
    public static string ObdPermissionRequiredMessage => "The adapter can't be reached without the {0} permission.{1}{2}Tap {3} to grant it in the app's settings.";

    public static string BackgroundPermissionName => "Bluetooth (also in the background)";

    public static string OpenSettingsText => "Open Settings";

    public static string CellularRequiredNoWifiMessage => "No Wi-Fi network is connected: the extra will be downloaded over cellular data, which may be charged.";

    public static string RequiredExtrasDownloadWarningMessage => "Download over Cellular Data";

    public static string ButtonContinue => "Continue";

    public static string Retry => "Retry";
}
