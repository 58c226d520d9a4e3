namespace WelmeBex.Utilities.Logging;

public static class ExceptionExtensions
{
    /// <summary>
    /// The exception in full, followed by the entries of its Data.
    /// </summary>
    public static string BuildMessageWithAdditionalInformation(this Exception exception)
    {
        string message = exception.ToString();

        foreach (System.Collections.DictionaryEntry entry in exception.Data)
        {
            message += $"{Environment.NewLine}{entry.Key}: {entry.Value}";
        }

        return message;
    }
}
