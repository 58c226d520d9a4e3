namespace WelmeBex.OBD2.DataItems;

public static class DataItemConstants
{
    /// <summary>
    /// No response yet: no PID, zero and no text.
    /// </summary>
    public static readonly PIDLoggableItem NullPIDResponse = new(null, 0, string.Empty);
}
