/*
 * Alert request with a title, message and two button captions, sent through the CommunityToolkit
 * messenger.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// As an AsyncRequestMessage&lt;bool&gt;, a receiver replies with a task of bool that the sender
/// awaits.
/// </summary>
public class TwoButtonAsyncAlertMessage(string title, string message, string positiveButtonText, string negativeButtonText)
    : AsyncRequestMessage<bool>
{
    private readonly string mTitle = title;
    private readonly string mMessage = message;
    private readonly string mPositiveButtonText = positiveButtonText;
    private readonly string mNegativeButtonText = negativeButtonText;

    public string Title => mTitle;

    public string Message => mMessage;

    public string PositiveButtonText => mPositiveButtonText;

    public string NegativeButtonText => mNegativeButtonText;
}
