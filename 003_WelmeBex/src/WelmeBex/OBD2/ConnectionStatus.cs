/*
 * Orders connection progress from NotConnected (0, the default) up to ConnectedToECU (3).
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum ConnectionStatus
    {
        NotConnected = 0,
        Connecting = 1,
        ConnectedToInterface = 2,
        ConnectedToECU = 3
    }
}
