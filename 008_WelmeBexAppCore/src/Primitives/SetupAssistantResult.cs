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
}
