namespace WelmeBex.AppCore.Notifications;

/// <summary>
/// Represents a notification.
/// </summary>
public class Notification
{
    /// <summary>
    /// The notification identifier.
    /// </summary>
    private readonly int identifier;

    /// <summary>
    /// The notification title.
    /// </summary>
    private readonly string title;

    /// <summary>
    /// The notification body.
    /// </summary>
    private readonly string body;

    /// <summary>
    /// The notification category.
    /// </summary>
    private readonly string category;

    /// <summary>
    /// The notification importance.
    /// </summary>
    private readonly NotificationImportance importance;

    /// <summary>
    /// Initializes a new instance of the <see cref="Notification"/> class.
    /// </summary>
    public Notification()
    {
    }

    /// <summary>
    /// Sets the notification identifier.
    /// </summary>
    public required int Identifier
    {
        init => this.identifier = value;
    }

    /// <summary>
    /// Gets or sets the notification title.
    /// </summary>
    public required string Title
    {
        get => this.title;
        init => this.title = value;
    }

    /// <summary>
    /// Gets or sets the notification body.
    /// </summary>
    public required string Body
    {
        get => this.body;
        init => this.body = value;
    }

    /// <summary>
    /// Sets the notification category.
    /// </summary>
    public required string Category
    {
        init => this.category = value;
    }

    /// <summary>
    /// Sets the notification importance.
    /// </summary>
    public NotificationImportance Importance
    {
        // Importance is not required; when left out it holds the enum's default value.
        init => this.importance = value;
    }
}
