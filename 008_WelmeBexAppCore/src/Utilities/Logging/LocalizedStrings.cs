namespace WelmeBex.Utilities.Logging;

/// <summary>
/// The texts of the log and error messages, by key; a key without a text gives itself.
/// </summary>
public class LocalizedStrings
{
    public static LocalizedStrings Instance { get; } = new();

    public Texts Strings { get; } = new();

    public class Texts
    {
        private readonly Dictionary<string, string> texts = new()
        {
            ["STR_EmptyFieldLoggingSaveAsDirectory"] = "No folder is set to save the log files in.",
            ["STR_Log_Error"] = "Error",
            ["STR_Log_Information"] = "Information",
            ["STR_Log_ExceptionDetail"] = "{0}: {1}",
            ["STR_Log_DebugException"] = "{0}: {1}\n{2}",
            ["STR_Message_Information"] = "Information",
        };

        public string this[string key] => texts.TryGetValue(key, out var text) ? text : key;
    }
}
