namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Reports whether the setup assistant ended with a working connection.
/// </summary>
public class SetupAssistantResult
{
    private bool mConnectedSuccessfully;

    public bool ConnectedSuccessfully
    {
        get => mConnectedSuccessfully;
        set => mConnectedSuccessfully = value;
    }

    /// <summary>
    /// The app needs to start again for the assistant's changes.
    /// </summary>
    public bool ShouldRestartApp { get; set; }

    /// <summary>
    /// The adapter answered, whatever the vehicle did.
    /// </summary>
    public bool DidConnectToAdapter { get; set; }

    /// <summary>
    /// What the assistant goes on with once a step (contact support) is closed.
    /// </summary>
    public SetupAssistantNextActionType NextActionType { get; set; }
}

public enum SetupAssistantNextActionType
{
    None,
    /// <summary>
    /// The guided Wi-Fi setup.
    /// </summary>
    WiFi,
}
