using UserInitiatedAction = WelmeBex.Dashboards.Gauges.PushButtonAction;

namespace WelmeBex.AppCore.CarScreen;

/// <summary>
/// Represents a car screen action.
/// </summary>
public class CarScreenAction
{
    /// <summary>
    /// The action.
    /// </summary>
    private readonly UserInitiatedAction action;

    /// <summary>
    /// Initializes a new instance of the <see cref="CarScreenAction"/> class.
    /// </summary>
    /// <param name="action">The action associated with the instance.</param>
    public CarScreenAction(UserInitiatedAction action)
    {
        // The action is stored as given and exposed read-only.
        this.action = action;
    }

    /// <summary>
    /// Gets the action associated with the instance.
    /// </summary>
    public UserInitiatedAction Action
    {
        get => this.action;
    }
}
