namespace WelmeBex.Utilities.Errors.Enumerations;

/// <summary>
/// The part of the app an error is recorded for.
/// </summary>
public enum ErrorSource
{
    Customize
}
