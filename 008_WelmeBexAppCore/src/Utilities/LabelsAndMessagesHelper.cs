/*
 * Label and message texts come from two fixed dictionaries reached through one shared instance.
 * Each lookup only reads its dictionary. A key left out of a dictionary comes back as the text. A
 * text with {0}, such as "importing_message", comes back with the {0} unchanged, since the lookup
 * does no formatting.
 */
namespace WelmeBex.Utilities;

/// <summary>
/// The texts of labels and messages by their keys; a key without a text gives itself.
/// </summary>
public sealed class LabelsAndMessagesHelper
{
    /// <summary>
    /// Both dictionaries are filled when the instance is built, and nothing shown here changes them
    /// afterwards.
    /// </summary>
    public static LabelsAndMessagesHelper Instance { get; } = new();

    private readonly Dictionary<string, string> labels = new()
    {
        ["settings-preferences"] = "Preferences",
        ["settings"] = "Settings",
        ["settings-cloud_settings"] = "Cloud Settings",
        ["settings-screen_builder_views"] = "Screen Builder Views",
        ["settings-ec_files"] = "Enhanced Configuration Files",
        ["settings-parameters"] = "Parameters",
        ["settings-user_logged_parameters"] = "Logged Parameters",
        ["ok"] = "OK",
        ["information"] = "Information",
        ["yes_delete"] = "Yes, delete",
        ["no_use"] = "No, use",
        ["enter_cloud_path_title"] = "Folder",
        ["enter_cloud_path_to_directory"] = "Enter the path of the folder.",
        ["button_import_or_export"] = "{0}"
    };

    /// <summary>
    /// These keys are kept apart from the labels, so "settings" gives "Settings" as a label but
    /// "settings" as a message.
    /// </summary>
    private readonly Dictionary<string, string> messages = new()
    {
        ["selection_import_file_name"] = "Select the file to import.",
        ["selection_import_options"] = "Select what to include.",
        ["selection_import_options2"] = "Select where the file is.",
        ["importing_message"] = "Importing {0}...",
        ["exporting_message"] = "Exporting {0}...",
        ["uploading_message"] = "Uploading...",
        ["import_successful"] = "Import successful",
        ["file_save_successful"] = "File saved",
        ["settings"] = "settings",
        ["selection_export_file_name"] = "Enter a name for the file.",
        ["selection_export_file_name_choose_existing_file"] = "Or choose an existing file to replace.",
        ["selection_export_file_name_exists"] = "Files are there already: <yes_delete> deletes the first, <ok> saves under the name entered.",
        ["first_file_default_value"] = "settings"
    };

    /// <summary>
    /// Keys match case-sensitively, so "Settings" is not found and comes back as "Settings". A null
    /// key throws instead of falling back.
    /// </summary>
    public string GetLabelFor(string key) => labels.GetValueOrDefault(key, key);

    /// <summary>
    /// This works the same way as GetLabelFor, but searches only the messages.
    /// </summary>
    public string GetMessageFor(string key) => messages.GetValueOrDefault(key, key);
}
