using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Errors.Enumerations;

namespace WelmeBex.AppCore.Services.Error_Types.Other;

/// <summary>
/// An error recorded in the app's log: where it arose, what was being done, and what happened.
/// </summary>
public record RecordedError(LogLevel Level, ErrorSource Source, string Action, string Message);

public static class ErrorLogger
{
    public static RecordedError GetInfoError(ErrorSource source, string action, string message) => new(LogLevel.INFO, source, action, message);

    /// <summary>
    /// Writes the error to the error service's log.
    /// </summary>
    public static void RecordError(this IErrorService errorService, RecordedError error) =>
        errorService.Post(error.Level, error.Source.ToString(), $"{error.Action}: {error.Message}");
}

/// <summary>
/// The errors the app records.
/// </summary>
public static class Errors
{
    public static RecordedError SetEnhancedCodingFailure => new(LogLevel.ERROR, ErrorSource.Customize, "Apply Changes to Item", "The unit rejected the setting.");
}
