/*
 * Holds the texts of the settings, PID import, vehicle setup and support screens as static
 * properties of the partial AppResources class, each returning a fixed English literal. A few are
 * format strings with braces for a name or count. The rest are titles, labels and messages used as
 * they stand.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The app's texts for the settings, setup and selector screens.
/// </summary>
public static partial class AppResources
{
    /// <summary>
    /// The two OptionNullOrEmpty texts differ only in the action they name: one for selecting, one
    /// for deleting.
    /// </summary>
    public static string OptionNullOrEmptyForSelector => "No option was selected.";

    public static string OptionNullOrEmptyForDelete => "No option was given to delete.";

    public static string CancelOperationFailure => "The operation could not be cancelled.";

    public static string InvalidEquationTitle => "Invalid Equation";

    public static string DeletePidTitle => "Delete PID";

    /// <summary>
    /// Its one placeholder {0} takes the name of what is deleted, as in "Would you like to delete
    /// Boost?". Vehicles_DeleteConfirmationText holds the same text as a separate property.
    /// </summary>
    public static string DeletePidWarning => "Would you like to delete {0}?";

    public static string DeleteAllPidsTitle => "Delete All PIDs";

    public static string DeleteAllPidsWarning => "Would you like to delete every user-defined PID?";

    public static string ChooseManufacturer => "Choose a Manufacturer";

    public static string ChoosePidsToImport => "Choose PIDs to Import";

    public static string ImportBuiltInPids => "Import Built-in PIDs";

    public static string NoPids => "No PIDs";

    /// <summary>
    /// Its one placeholder {0} ends the sentence just before the full stop; for example, a name X
    /// gives "There are no built-in PIDs for X.".
    /// </summary>
    public static string NoPidsMessageListener => "There are no built-in PIDs for {0}.";

    public static string ImportingPidsHeader => "Importing PIDs";

    public static string ImportingPidsMessageStart => "Importing the PIDs chosen...";

    /// <summary>
    /// Has two placeholders separated by a space; for example, {0} "3" and {1} "PIDs" give
    /// "Importing 3 PIDs".
    /// </summary>
    public static string ImportingPidsMessageUpdate => "Importing {0} {1}";

    public static string ImportingPidsComplete => "Import Complete";

    public static string ImportingPidsCompleteText => "The PIDs chosen were imported.";

    public static string ImportPidFromFile => "Import a PID File";

    public static string CreateNewPid => "Create a New PID";

    public static string NewPidName => "New PID";

    public static string PidsFileImportError => "Import Failed";

    public static string PidsFileImportErrorMessage => "The file holds no PID that could be read.";

    public static string RestartRequiredTitle => "Restart Required";

    /// <summary>
    /// A yes/no question, so it suits a dialog with two answers.
    /// </summary>
    public static string RestartRequiredMessage => "The change applies when the app starts again. Would you like to keep it?";

    public static string EditVehiclesProgressText => "Loading vehicles...";

    public static string EditVehiclesEmptyText => "No vehicles have been added yet.";

    public static string ClipboardDialog_SuccessMessage => "Copied to the clipboard.";

    /// <summary>
    /// Of these three labels, only the energy label names a unit (kWh); the fuel labels name none.
    /// </summary>
    public static string FuelTankCapacityLabel => "Fuel Tank Capacity";

    public static string FuelCostPerUnitLabel => "Fuel Cost per Unit";

    public static string ElectricEnergyCostPerkWhLabel => "Energy Cost per kWh";

    public static string EnhancedDiagnosticsFeatures_DialogTitle => "Enhanced Diagnostics";

    public static string EnhancedDiagnostics_DiscoveredAdvancedDataMessage => "Enhanced diagnostics are available for this vehicle.";

    public static string EnhancedDiagnosticsFeatures_NotAvailableMessage => "Enhanced diagnostics are not available for this vehicle.";

    public static string YearDialog_Title => "Year";

    public static string MakeDialog_Title => "Make";

    public static string ModelDialog_Title => "Model";

    public static string OptionDialog_Title => "Option";

    public static string VehicleTypeHelpText => "Vehicle Type";

    public static string PowertrainHelpText => "Powertrain";

    public static string PowertrainType => "Powertrain Type";

    /// <summary>
    /// There is one help text for each of the five powertrain types: ICE, EV, HEV, PHEV and EREV.
    /// Each is named PowertrainType_ plus the type plus HelpText, so a text for another type would
    /// follow the same pattern.
    /// </summary>
    public static string PowertrainType_ICEHelpText => "An internal combustion engine alone drives the vehicle.";

    public static string PowertrainType_EVHelpText => "A battery and electric motors alone drive the vehicle.";

    public static string PowertrainType_HEVHelpText => "An engine and electric motors drive the vehicle; the battery is charged by the engine.";

    public static string PowertrainType_PHEVHelpText => "An engine and electric motors drive the vehicle; the battery is also charged from a plug.";

    public static string PowertrainType_EREVHelpText => "Electric motors drive the vehicle; an engine charges the battery to extend the range.";

    public static string SupportedPidsTitle => "Supported PIDs";

    public static string SupportedPidsNotConnectedMessage => "Connect to the vehicle to read the PIDs it supports.";

    public static string Vehicles_DeleteConfirmationDialogTitle => "Delete Vehicle";

    public static string Vehicles_DeleteConfirmationText => "Would you like to delete {0}?";

    public static string ContactSupportTitle => "Contact Support";

    /// <summary>
    /// A question whose answer decides whether an e-mail is written, while
    /// ContactSupportInstructions explains why the user would send it.
    /// </summary>
    public static string ComposeEmailQuestionText => "Would you like to write an e-mail to support, with your device's information and the debug log?";

    public static string ContactSupportInstructions => "The app could not connect. Support can help: the e-mail tells them which adapter you chose and whether it answered.";
}
