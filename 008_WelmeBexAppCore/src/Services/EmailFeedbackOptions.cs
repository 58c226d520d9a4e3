using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Storage;

using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// A type that contains options and their default values for feedback actions.
/// </summary>
public class EmailFeedbackOptions
{
    /// <summary>
    /// The email address where the email will be sent by default.
    /// </summary>
    public string? ToEmailAddress { get; init; }

    /// <summary>
    /// The text appended to the email subject.
    /// </summary>
    public string? SubjectPostFix { get; init; }

    /// <summary>
    /// A value indicating whether the debug logfile will be included in the email attachment by default.
    /// </summary>
    public bool IncludeDebugLog { get; init; }

    /// <summary>
    /// A value indicating whether device information will be included by default.
    /// </summary>
    public bool IncludeDeviceInformation { get; init; }

    /// <summary>
    /// A value indicating whether active vehicle information will be included by default.
    /// </summary>
    public bool IncludeActiveVehicleInformation { get; init; }

    /// <summary>
    /// The error message to include an email combined with the subject post fix.
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// The adapter name to include in the email subject.
    /// </summary>
    public string? AdapterName { get; init; }

    /// <summary>
    /// A value indicating whether the prompt for contact support info is displayed.
    /// </summary>
    public bool PromptForContactSupportInformation { get; init; }
}
