namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// A reading and the time it was taken.
/// </summary>
internal readonly record struct TimeStampedValue(DateTime Time, double Value);
