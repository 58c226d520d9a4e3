namespace WelmeBex.Resources;

/// <summary>
/// The app's texts for the settings, setup and selector screens.
/// </summary>
public static partial class AppResources
{
    public static string OptionNullOrEmptyForSelector => "No option was selected.";

    public static string OptionNullOrEmptyForDelete => "No option was given to delete.";

    public static string CancelOperationFailure => "The operation could not be cancelled.";

    public static string InvalidEquationTitle => "Invalid Equation";

    public static string DeletePidTitle => "Delete PID";

    public static string DeletePidWarning => "Would you like to delete {0}?";

    public static string DeleteAllPidsTitle => "Delete All PIDs";

    public static string DeleteAllPidsWarning => "Would you like to delete every user-defined PID?";

    public static string ChooseManufacturer => "Choose a Manufacturer";

    public static string ChoosePidsToImport => "Import a Built-in PID";

    public static string ImportPidFromFile => "Import a PID File";

    public static string CreateNewPid => "Create a New PID";

    public static string NewPidName => "New PID";

    public static string PidsFileImportError => "Import Failed";

    public static string PidsFileImportErrorMessage => "The file holds no PID that could be read.";

    public static string RestartRequiredTitle => "Restart Required";

    public static string RestartRequiredMessage => "The change applies when the app starts again. Would you like to keep it?";
}
