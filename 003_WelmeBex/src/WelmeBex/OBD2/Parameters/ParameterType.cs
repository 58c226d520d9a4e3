namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// The kind of parameter a response answers.
/// </summary>
public enum ParameterType
{
    PID,
}
