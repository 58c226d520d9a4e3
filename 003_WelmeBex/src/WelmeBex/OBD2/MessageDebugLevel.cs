/*
 * Message debug levels: Level0, Level1 and Hidden, valued 0 to 2.
 */
namespace WelmeBex.OBD2
{
    public enum MessageDebugLevel
    {
        Level0 = 0,
        Level1 = 1,
        Hidden = 2
    }
}
