namespace WelmeBex.Utilities.Results;

/// <summary>
/// One logged value of a column, as the log holds it.
/// </summary>
public record ValueUnitResult(object Value);
