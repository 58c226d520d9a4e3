using CommunityToolkit.Mvvm.Messaging.Messages;
using WelmeBex.AppCore.Interfaces;

namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Message to display an asynchronous alert.
/// </summary>
public class AsyncAlertMessage : AsyncRequestMessage<ICloseableMessageDialog>
{
    /// <summary>
    /// The alert title.
    /// </summary>
    private readonly string title;

    /// <summary>
    /// The alert message.
    /// </summary>
    private readonly string message;

    /// <summary>
    /// Initializes a new instance of the <see cref="AsyncAlertMessage"/> class.
    /// </summary>
    /// <param name="title">The alert title.</param>
    /// <param name="message">The alert message.</param>
    public AsyncAlertMessage(string title, string message)
    {
        // Both values are stored as given; the reply comes back through the request message, not
        // through these fields.
        this.title = title;
        this.message = message;
    }

    /// <summary>
    /// Gets the alert title.
    /// </summary>
    public string Title => this.title;

    /// <summary>
    /// Gets the alert message.
    /// </summary>
    public string Message => this.message;
}
