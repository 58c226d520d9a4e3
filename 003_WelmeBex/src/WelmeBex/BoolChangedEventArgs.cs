namespace WelmeBex;

/// <summary>
/// Carries the new value of a switched setting.
/// </summary>
public class BoolChangedEventArgs(bool value) : EventArgs
{
    public bool Value { get; } = value;
}
