namespace WelmeBex.Utilities;

/// <summary>
/// The stored configuration of a logged item; a change marks it to be saved.
/// </summary>
public abstract class LoggableItemConfiguration
{
    public bool IsSaveRequired { get; protected set; }
}
