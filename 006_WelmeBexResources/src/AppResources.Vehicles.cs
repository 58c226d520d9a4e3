/*
 * Holds the vehicle editor's texts as static properties of the partial AppResources class, each a
 * fixed English literal with no placeholders. They cover the make, model and option lists, the
 * calculation method, enhanced networks and diagnostics, and adapter setup.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The app's texts for the vehicle editor.
/// </summary>
public static partial class AppResources
{
    public static string VehiclesPage_NoValueText => "None";

    /// <summary>
    /// The three NoOptions messages pair with the Make, Model and Option dialog titles held in the
    /// settings texts of the same class.
    /// </summary>
    public static string MakeDialog_NoOptionsMessage => "No makes are listed for this year: the makes come from the vehicle databases of the extras installed.";

    public static string ModelDialog_NoOptionsMessage => "No models are listed for this make and year.";

    public static string OptionDialog_NoOptionsMessage => "No options are listed for this model.";

    public static string CalculationMethodDialog_Title => "Calculation Method";

    public static string CalculationMethodDialog_AutoChangeMessage => "The fuel calculation method was changed to one that the vehicle supports.";

    public static string AddVehicle_UserConfiguredDynamicParamsRecommendationMessage => "This vehicle's figures were set by hand. Would you like to add a new vehicle instead?";

    public static string EnhancedNetworkDialog_Title => "Enhanced Network";

    public static string EnhancedNetworkNotOnCanBus_DialogMessage => "An enhanced network is chosen on a CAN connection to a vehicle whose enhanced diagnostics are loaded or bought.";

    public static string EnhancedNetwork_SelectionExplanationMessage => "The network chosen is initialised on the connection. Would you like to choose one?";

    public static string Advanced_DiagnosticsForVehicleMessage => "The vehicle reports the SAE PIDs it supports; Supported PIDs lists them.";

    /// <summary>
    /// This statement and EnhancedDiagnostics_InstructionMessage, a question, read together as one
    /// prompt.
    /// </summary>
    public static string EnhancedDiagnostics_DownloadableDataMessage => "Enhanced diagnostic data for this vehicle can be downloaded.";

    public static string EnhancedDiagnostics_InstructionMessage => "Would you like to open the extras to download it?";

    public static string EnhancedContent_DownloadableContentMessage => "The enhanced diagnostic data were downloaded.";

    public static string AdapterSetupDialog_Title => "Adapter Setup";

    /// <summary>
    /// A yes/no question, as are the other texts here that end in a question mark.
    /// </summary>
    public static string AdapterSetupDialog_Message => "Would you like to set the adapter up again, so that the features it supports are found?";

    public static string EnhancedNetworksText => "Enhanced Networks";

    public static string EnhancedFeaturesText => "Enhanced Features";
}
