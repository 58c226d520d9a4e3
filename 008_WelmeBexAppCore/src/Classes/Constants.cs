namespace WelmeBex.AppCore.Classes;

public static class Constants
{
    /// <summary>
    /// The address given when no module is at hand.
    /// </summary>
    public const byte UNAVAILABLE_AS_BYTE = 0xFF;

    /// <summary>
    /// More values than this are typed in rather than picked from a list.
    /// </summary>
    public const int PICKER_ITEM_LIMIT = 100;
}
