namespace WelmeBex.OBD2.OBD.CommunicationManagement;

/// <summary>
/// Whether the app connects to the adapter on its own or when asked.
/// </summary>
public enum ConnectionMode
{
    Automatic,
    Manual
}
